using UnityEngine;

/// <summary>
/// The Resources prefabs of the online screens: ViewOnline with its tab buttons, its four ranking
/// pages (skill, wealth, level, exam), the waiting label, the avatar editor and a button opening it.
/// </summary>
public static class OnlinePrefabs
{
	static readonly string[] TabNames = { "Skill", "Wealth", "Level", "Exam" };

	public static void Register()
	{
		EngineHost.RegisterResource(Constant.RES_VIEW_ONLINE, BuildViewOnline);
	}

	static Object BuildViewOnline()
	{
		GameObject root = new GameObject("ViewOnline");
		ViewOnline view = root.AddComponent<ViewOnline>();
		view.labelWaiting = Binder.Child(root.transform, "labelWaiting").AddComponent<UILabel>();

		// One page per tab; the level and exam pages are the view's tblLevel and tblExam.
		TabWidget tabWidget = Binder.Child(root.transform, "tabWidget").AddComponent<TabWidget>();
		tabWidget.labelWaiting = view.labelWaiting;
		tabWidget.tabs = new TabRecord[TabNames.Length];
		for (int i = 0; i < TabNames.Length; i++)
		{
			TabRecord page = Binder.Add<TabRecord>(Binder.Child(tabWidget.transform, "page" + TabNames[i]), ("labelRows", OnlineController.PAGE_SIZE));
			page.kind = (ViewOnline.TabEnum)i;
			tabWidget.tabs[i] = page;
		}
		Binder.Bind(tabWidget, ("tabButtons", TabNames.Length));
		for (int i = 0; i < TabNames.Length; i++)
		{
			tabWidget.tabButtons[i].name = "tab" + TabNames[i];
			Binder.Child(tabWidget.tabButtons[i].transform, "label").AddComponent<UILabel>().text = TabNames[i];
		}
		view.tabWidget = tabWidget;
		view.tblLevel = tabWidget.tabs[(int)ViewOnline.TabEnum.Level];
		view.tblExam = tabWidget.tabs[(int)ViewOnline.TabEnum.Exam];

		// btnBack, avatar (the drawer, inside avatarPanel, closed at first).
		Binder.Bind(view);
		view.avatar.transform.parent = view.avatarPanel.transform;
		view.avatarPanel.SetActive(false);
		GameObject btnAvatar = Binder.Child(root.transform, "btnAvatar");
		UIButtonMessage open = btnAvatar.AddComponent<UIButtonMessage>();
		open.target = root;
		open.functionName = "ShowAvarta";
		return root;
	}
}
