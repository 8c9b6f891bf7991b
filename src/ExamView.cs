using UnityEngine;

/// <summary>
/// The exam (licence) screen: one exam level at a time from the exam chapter, paged, and raced
/// with the start button.
/// </summary>
public class ExamView : MonoBehaviour
{
	public UILabel labelTitle;

	public LabelButtonWidget btnPrev;
	public LabelButtonWidget btnNext;
	public LabelButtonWidget btnStart;
	public LabelButtonWidget btnBack;

	void Start()
	{
		btnPrev.SetDelegate((GameObject button) => {
			GameSettings.SubIndexExamPage();
			ShowExam();
		});
		btnNext.SetDelegate((GameObject button) => {
			GameSettings.AddIndexExamPage();
			ShowExam();
		});
		btnStart.SetDelegate((GameObject button) => {
			// A locked exam is refused, as the level select refuses a locked level.
			if (!LevelInfoManager.IsLocked(CurrentExam().Id))
			{
				LevelInfoController.StartRace(CurrentExam());
			}
		});
		btnBack.SetDelegate((GameObject button) => SceneConstant.ShowCommonScene(SceneConstant.VIEW_MAIN));
		ShowExam();
	}

	private LevelInfo CurrentExam()
	{
		return LevelInfoManager.GetExamChapter().LevelInfos[GameSettings.IndexExamPage];
	}

	private void ShowExam()
	{
		LevelInfo info = CurrentExam();
		labelTitle.text = "L-" + (GameSettings.IndexExamPage + 1) + " " + info.TrackInfo.TrackName;
	}
}
