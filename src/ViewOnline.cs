/*
 * A static Show call stores the tab, level, exam and main controller in static fields and
 * instantiates the online view prefab next to a parent panel. Awake on the new instance passes the
 * stored level and exam IDs to the two record tables and requests an online refresh. The last
 * passed level and exam are kept in PlayerPrefs. Opening the avatar panel snapshots the name and
 * icon; closing it refreshes the main view, online data and tabs only if either one changed.
 */
using System;
using UnityEngine;

public class ViewOnline : AbstractView {
	const string KEY_LAST_LEVEL = "LAST_PASS_LEVEL";
	const string KEY_LAST_EXAM = "LAST_PASS_EXAM";

	public enum TabEnum {
		Skill, Wealth, Level, Exam
	}

	public TabWidget tabWidget;

	public TabRecord tblLevel;
	public TabRecord tblExam;

	public LabelButtonWidget btnBack;

	public DrawerAvatar avatar;
	public GameObject avatarPanel;
	public UILabel labelWaiting;

	/// <summary>
	/// Static so Show can fill them before the prefab is instantiated; Awake reads them afterwards.
	/// </summary>
	private static TabEnum showTab;
	private static int levelId;
	private static int examId = LevelInfoData.LEVEL_EXAM_FIRST;
	private static MainController mainController;

	private string savedName;
	private int savedIcon;     

	public static int FistTab {
		get { return (int)showTab; }
	}

	public static int CurrentLevel {
		get {
			return PlayerPrefs.GetInt(KEY_LAST_LEVEL, 0);
		}
		set {
			PlayerPrefs.SetInt(KEY_LAST_LEVEL, value);
		}
	}

	public static int CurrentExam {
		get {
			return PlayerPrefs.GetInt(KEY_LAST_EXAM, LevelInfoData.LEVEL_EXAM_FIRST);
		}
		set {
			PlayerPrefs.SetInt(KEY_LAST_EXAM, value);
		}
	}

	void Awake() {
		labelWaiting.text = i18n.GetString(27) + "...";
		tblLevel.localLevelID = levelId;
		tblExam.localLevelID = examId;
		btnBack.SetDelegate(OnBackButtomClicked);
		avatar.btnClose.SetDelegate(HideAvarta);
		OnlineController.Instance.UpdateAll();
	}

	private void OnBackButtomClicked(GameObject go) {
		Hide(true);
	}

	public static void Show(MainController controller, GameObject parentPanel = null, TabEnum index = TabEnum.Skill, int lvl = 0, int exam = LevelInfoData.LEVEL_EXAM_FIRST) {
		showTab = index;
		levelId = lvl;
		examId = exam;
		mainController = controller;
		Create(parentPanel);
	}

	private static void Create(GameObject parentPanel) {
		GameObject panel = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewOnline"));

		if (parentPanel == null) {
			parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		}

		// The panel becomes a sibling of the parent panel and takes its local position, scale and
		// rotation, so it lies over it.
		panel.transform.parent = parentPanel.transform.parent;
		panel.transform.localPosition = parentPanel.transform.localPosition;
		panel.transform.localScale = parentPanel.transform.localScale;
		panel.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
	}

	public void ShowAvarta() {
		savedName = GameSettings.HeroName;
		savedIcon = GameSettings.AvatarIndex;			
		avatarPanel.SetActive(true);
	}

	public void HideAvarta(GameObject go) {
		avatarPanel.SetActive(false);
		// Skips all refreshing when neither name nor icon changed; savedName is set only by
		// ShowAvarta, which must run before this handler.
		if (savedName.Equals(GameSettings.HeroName) && savedIcon == GameSettings.AvatarIndex) {
			return;
		}

		if (mainController != null) {
			mainController.UpdateUserInfo(null);
			mainController.mainView.drawerAvatar.OnUpdate();
		}
		OnlineController.Instance.UpdateAll();
		tabWidget.Invalidate();
	}
}
