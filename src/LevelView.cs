using UnityEngine;

/// <summary>
/// The level select (with LevelInfoController on the same object): the six levels of a chapter as
/// tiles, chapter paging, and the title bar.
/// </summary>
public class LevelView : MonoBehaviour
{
	public const int LEVELS_PER_CHAPTER = 6;

	public static LevelView instance;

	public GameObject panelItems;

	public LabelButtonWidget btnPrev;

	public LabelButtonWidget btnNext;

	public UILabel labelChapter;

	public GameObject[] tutorials;

	private int tutorialStep;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		LevelInfoController controller = GetComponent<LevelInfoController>();
		NewTitleBarInfoWidget.Create(gameObject, controller, CommonController.instance);
		// The title bar hides the level info when its settings or coin shop open.
		GetComponentInChildren<NewTitleBarInfoWidget>().faceId = 5;
		btnPrev.SetDelegate((GameObject button) => {
			GameSettings.SubIndexLevelPage();
			ShowChapter();
		});
		btnNext.SetDelegate((GameObject button) => {
			GameSettings.AddIndexLevelPage();
			ShowChapter();
		});
		ShowChapter();
	}

	/// <summary>
	/// Tiles of the chapter GameSettings.IndexLevelPage.
	/// </summary>
	public void ShowChapter()
	{
		foreach (NewItemLevelWidget item in panelItems.GetComponentsInChildren<NewItemLevelWidget>())
		{
			Destroy(item.gameObject);
		}
		int chapter = GameSettings.IndexLevelPage;
		labelChapter.text = (chapter + 1).ToString();
		for (int i = 0; i < LEVELS_PER_CHAPTER; i++)
		{
			LevelInfo info = LevelInfoManager.GetLevelInfoByLevelId(chapter * LEVELS_PER_CHAPTER + i);
			NewItemLevelWidget.Create(panelItems, i, LevelInfoController.instance, CommonController.instance, info, null);
		}
	}

	/// <summary>
	/// Moves the level tutorial's hint on to the next one.
	/// </summary>
	public void ShowNextTutorial()
	{
		tutorialStep = ComponentConstant.ShowNextHint(tutorials, tutorialStep);
	}
}
