using System;
using UnityEngine;

/// <summary>
/// The menus' scenes and Resources prefabs: the common scene that shows the menu screens,
/// the main menu scene, the loading scene, and the screens, dialogs and popups the menus load.
/// Placeholder art: blank objects; the Binder fills the serialized fields, and what the code needs
/// beyond blanks (tags, nesting, button messages, wiring) is set here.
/// </summary>
public static class MenuScenes
{
	public static void Register()
	{
		EngineHost.RegisterScene(Constant.SCENE_NAME_COMMON, CommonScene);
		EngineHost.RegisterScene(Constant.SCENE_NAME_MAIN, MainScene);
		EngineHost.RegisterScene(Constant.SCENE_NAME_LOADING, LoadingScene);

		Prefab(CommonController.VIEW_PATHS[SceneConstant.VIEW_MAIN], MainMenu);
		Prefab(Constant.RES_VIEW_LEVEL, LevelSelect);
		Prefab(Constant.RES_VIEW_EXAM, () => Root<ExamView>("ViewExam").gameObject);
		Prefab(Constant.RES_VIEW_CAR, Garage);
		Prefab(Constant.RES_ITEM_TITLE_BAR_INFO, () => TitleBar(null).gameObject);
		Prefab("Prefab/Chapter/Itemlevel", LevelItem);
		Prefab(Constant.RES_NEW_VIEW_SETTING, Settings);
		Prefab(Constant.RES_VIEW_RESULT, Result);
		foreach (string path in new[] { Constant.RES_DIALOG_COMMON, Constant.RES_DIALOG_ARCHIVE, Constant.RES_VIEW_HELP,
			Constant.RES_NEW_VIEW_HELP, Constant.RES_NEW_VIEW_ABOUT, Constant.RES_VIEW_SIGN_IN })
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Prefab(path, () => Dialog(name));
		}
		Prefab(Constant.RES_DIALOG_BUYWITHCOIN, DialogBuyWithCoin);
		for (int id = 73; id <= 75; id++)
		{
			int giftId = id;
			Prefab(GiftShowManager.RES_GIFT_BAG + giftId, () => GiftBag(giftId, 1));
		}
		Prefab(GiftShowManager.RES_VIDEO_BAG, () => GiftBag(0, 3));
		Prefab("Prefab/Component/Shop", Shop);
		Prefab("Prefab/Component/RewardToast", RewardToast);
		Prefab(Constant.RES_ITEM_AWARD, () => Root<RewardItem>("ItemAward").gameObject);
		Prefab(Constant.RES_ITEM_TOAST, () => Label(new GameObject("ItemToast").transform, "label").transform.parent.gameObject);
		foreach (CarInfo car in CarInfoData.datas)
		{
			string alias = car.Alias;
			Prefab(Constant.RES_BASE_CAR + alias, () => Car(alias));
		}
	}

	static void Prefab(string path, Func<GameObject> build)
	{
		EngineHost.RegisterResource(path, () => Captions(build()));
	}

	/// <summary>The placeholder buttons' captions: the button's name, where the code sets none.</summary>
	static GameObject Captions(GameObject root)
	{
		foreach (LabelButtonWidget button in root.GetComponentsInChildren<LabelButtonWidget>(true))
		{
			if (string.IsNullOrEmpty(button.label.text)) button.label.text = button.name.StartsWith("btn") ? button.name.Substring(3) : button.name;
		}
		return root;
	}

	// ---- scenes

	/// <summary>The camera, the NGUI root with its PanelRoot, and the background music.</summary>
	public static GameObject UiRoot()
	{
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		camera.tag = "MainCamera";
		GameObject music = new GameObject("SoundBackground");
		music.tag = Constant.TAG_SOUND_BACKGROUND;
		music.AddComponent<AudioSource>();
		music.AddComponent<TweenVolume>().enabled = false;
		return PanelRoot();
	}

	/// <summary>The NGUI root and its PanelRoot, the panel the views hang under.</summary>
	public static GameObject PanelRoot()
	{
		GameObject panel = Binder.Child(new GameObject("UI Root").transform, "PanelRoot");
		panel.tag = Constant.TAG_PANEL_ROOT;
		panel.AddComponent<UIPanel>();
		return panel;
	}

	/// <summary>The menu screens over the showroom: the screen is chosen by SceneConstant.</summary>
	static void CommonScene()
	{
		GameObject panel = UiRoot();
		CommonController common = new GameObject("Common").AddComponent<CommonController>();
		common.panelRoot = panel;
		Binder.Bind(common);
		CarShowWidget showroom = common.carShowWidget;
		showroom.mainCamera.AddComponent<Camera>();
		showroom.lightCamera.AddComponent<Camera>();
	}

	/// <summary>The menu with every button (MainController and MainView).</summary>
	static void MainScene()
	{
		GameObject panel = UiRoot();
		MainView view = Binder.Add<MainView>(Binder.Child(panel.transform, "Main"));
		view.gameObject.AddComponent<MainController>();
		Drawer(view.panelAvatar, view.drawerAvatar);
		Captions(view.gameObject);
	}

	/// <summary>The loading screen before a race; CommonController loads the next scene.</summary>
	static void LoadingScene()
	{
		GameObject panel = UiRoot();
		LoadingView view = Binder.Add<LoadingView>(Binder.Child(panel.transform, "Loading"), ("panelAwardItems", 3));
		foreach (GameObject item in view.panelAwardItems)
		{
			Label(item.transform, "labelName");
			Label(item.transform, "labelRank");
			Label(item.transform, "labelCar");
			Binder.Child(item.transform, "imgAvatar").AddComponent<UISprite>();
		}
		view.gameObject.AddComponent<CommonController>();
	}

	// ---- screens

	/// <summary>The main menu the game opens (NewMainView with PanMainView).</summary>
	static GameObject MainMenu()
	{
		PanMainView view = Root<PanMainView>("ViewMain", ("animationWidget", 1));
		NewMainView controller = Binder.Add<NewMainView>(view.gameObject);
		Message(controller.btnExam.gameObject, view.gameObject, "ShowExamMode");
		Drawer(controller.panelAvatar, controller.drawerAvatar);
		return view.gameObject;
	}

	/// <summary>The title bar: coins, EXP coins, settings, the avatar drawer and the back button.</summary>
	static NewTitleBarInfoWidget TitleBar(Transform parent)
	{
		NewTitleBarInfoWidget bar = Binder.Add<NewTitleBarInfoWidget>(new GameObject("TitleBarInfo"));
		bar.transform.parent = parent;
		bar.tag = Constant.TAG_TITLE_BAR_INFO;
		bar.popupObject = null;
		// Awake hides the single-line button's parent, so it sits in a panel of its own.
		bar.btnSingleLine.transform.parent = Binder.Child(bar.transform, "PanelSingleLine").transform;
		bar.btnBack.gameObject.SetActive(false);
		foreach (LabelButtonWidget button in new[] { bar.btnS, bar.btnA, bar.btnB, bar.btnC }) button.transform.parent = bar.panelClassSelect.transform;
		foreach (GameObject hidden in new[] { bar.panelClassSelect, bar.btnDoubleLine.gameObject, bar.btnCloseN2OShop.gameObject }) hidden.SetActive(false);
		Message(bar.btnBack.gameObject, bar.gameObject, "GoBack");
		Drawer(bar.panelAvatar, bar.drawerAvatar);
		return bar;
	}

	/// <summary>The garage: CarController and CarView, a tile for each car.</summary>
	static GameObject Garage()
	{
		CarView view = Root<CarView>("ViewCar", ("animationWidget", 4), ("cars", CarInfoData.datas.Length),
			("paints", 3), ("tutorials", 2));
		view.gameObject.AddComponent<CarController>();
		// The showroom is the common scene's (CarController.Init).
		UnityEngine.Object.DestroyImmediate(view.carShowWidget.gameObject);
		view.carShowWidget = null;
		UnityEngine.Object.DestroyImmediate(view.titleBar.gameObject);
		view.titleBar = TitleBar(view.transform);
		Transform list = view.animationWidget[1].transform;
		Transform panel = view.animationWidget[2].transform;
		foreach (ItemCarWidget car in view.cars) car.transform.parent = list;
		foreach (LabelButtonWidget button in new[] { view.btnBuyCar, view.btnBuyCarByEXPCoin, view.btnVideoCar,
			view.btnToPaintPanel, view.btnToUpgradePanel })
		{
			button.transform.parent = list;
		}
		view.panelPaint.transform.parent = panel;
		view.panelUpgrade.transform.parent = panel;
		foreach (LabelButtonWidget paint in view.paints) paint.transform.parent = view.panelPaint.transform;
		view.btnUpgrade.transform.parent = view.panelUpgrade.transform;
		view.btnWatchVideo.transform.parent = view.panelVideo.transform;
		view.btnCloseVideo.transform.parent = view.panelVideo.transform;
		return view.gameObject;
	}

	/// <summary>The level select: LevelView, LevelInfoController and its info panel.</summary>
	static GameObject LevelSelect()
	{
		LevelInfoController controller = Root<LevelInfoController>("ViewLevel");
		Binder.Add<LevelView>(controller.gameObject, ("tutorials", 2));
		foreach (Component c in new Component[] { controller.labelTitle, controller.labelTrack, controller.labelRecord,
			controller.labelReward, controller.btnStart, controller.btnCloseInfo })
		{
			c.transform.parent = controller.panelInfo.transform;
		}
		return controller.gameObject;
	}

	/// <summary>A level tile: its stars in the star panel, the best time in the time panel.</summary>
	static GameObject LevelItem()
	{
		NewItemLevelWidget item = Root<NewItemLevelWidget>("Itemlevel", ("stars", 3));
		foreach (UISprite star in item.stars) star.transform.parent = item.panelStars.transform;
		item.labelTime.transform.parent = item.panelTime.transform;
		return item.gameObject;
	}

	/// <summary>The result screen: NewResultView, NewPanelWinManager's reward rows, the buttons.</summary>
	static GameObject Result()
	{
		NewResultView view = Root<NewResultView>("NewViewResult");
		NewPanelWinManager win = Binder.Add<NewPanelWinManager>(view.gameObject, ("rewards", 3), ("rewardslable1", 5),
			("rewardslable2", 5), ("rewardslable3", 5), ("starsobj", 3));
		Binder.Add<NewBtnCarModelManager>(view.gameObject).panelroot = view.parentPan;
		Binder.Add<ShowCarModelInExam>(view.gameObject);
		UILabel[][] rows = { win.rewardslable1, win.rewardslable2, win.rewardslable3 };
		for (int i = 0; i < 3; i++)
		{
			GameObject row = win.rewards[i];
			row.transform.parent = view.panelWin.transform;
			row.SetActive(false);
			TweenPosition slide = row.AddComponent<TweenPosition>();
			slide.duration = 0.3f;
			// Labels 0-2 sit in the row; 3 and 4 (EXP coins) in its EXP part, hidden as one.
			Transform exp = Binder.Child(row.transform, "EXP").transform;
			for (int j = 0; j < 5; j++) rows[i][j].transform.parent = j < 3 ? row.transform : exp;
		}
		foreach (GameObject star in win.starsobj)
		{
			star.transform.parent = view.panelWin.transform;
			star.SetActive(false);
		}
		win.videoButton.transform.parent = view.panelWin.transform;
		win.nameNO1.transform.parent = view.panelWin.transform;
		win.timeNO1.transform.parent = view.panelWin.transform;
		return view.gameObject;
	}

	/// <summary>The settings: the pay-way buttons sit in the pay-way row, which the view hides.</summary>
	static GameObject Settings()
	{
		NewSettingView view = Root<NewSettingView>("NewViewSetting");
		foreach (Component c in new Component[] { view.labelPayway, view.widgetAlipayOn, view.labelAlipayOff, view.widgetAlipayOff, view.labelAlipayOn })
		{
			c.transform.parent = view.widgetPayway.transform;
		}
		return view.gameObject;
	}

	// ---- dialogs and popups

	/// <summary>A common dialog (also the help, service, about and sign-in screens).</summary>
	static GameObject Dialog(string name)
	{
		DialogCommonView view = Root<DialogCommonView>(name);
		view.gameObject.AddComponent<DialogCommonController>();
		view.gameObject.AddComponent<UIPanel>();
		Binder.Add<SwitchScaleWidget>(view.panMain);
		return view.gameObject;
	}

	static GameObject DialogBuyWithCoin()
	{
		DialogBuyWithCoinView view = Root<DialogBuyWithCoinView>("DialogBuyWithCoin");
		view.gameObject.AddComponent<DialogBuyWithCoinController>();
		Binder.Add<SwitchScaleWidget>(view.panMain);
		return view.gameObject;
	}

	/// <summary>A gift pack popup (GiftBuyManager): a paid pack (73 to 75), or the video bag (bags 0 to 2).</summary>
	static GameObject GiftBag(int giftId, int bags)
	{
		GiftBuyManager gift = new GameObject(giftId > 0 ? "GiftBag" + giftId : "VideoBag").AddComponent<GiftBuyManager>();
		gift.giftId = giftId;
		Binder.Bind(gift, ("bags", bags));
		foreach (GameObject bag in gift.bags) bag.SetActive(giftId > 0);
		Message(Binder.Child(gift.transform, "BtnClose"), gift.gameObject, "Btn_Cancel");
		if (giftId > 0) Message(Binder.Child(gift.transform, "BtnBuy"), gift.gameObject, "Btn_BuyGift");
		else Message(Binder.Child(gift.transform, "BtnVideo"), gift.gameObject, "Btn_VideoBag");
		return gift.gameObject;
	}

	/// <summary>The coin shop (StoreCoinManager) with the gift packs and, in a tab, the N2O shop.</summary>
	static GameObject Shop()
	{
		StoreCoinManager shop = Root<StoreCoinManager>("Shop");
		shop.gameObject.AddComponent<UIPanel>();
		GameObject root = shop.gameObject;
		shop.VideoButton.transform.parent = shop.coinShop.transform;
		foreach (GameObject button in new[] { shop.Button_1, shop.Button_2, shop.Button_1_hide, shop.Button_2_hide })
		{
			button.transform.parent = shop.VideoButton.transform;
		}
		// The buttons of steps 1 and 2 are hidden (and so not clickable) while the cool time runs.
		Message(shop.Button_1, root, "WatchVideoCoin");
		Message(shop.Button_2, root, "WatchVideoCoin");
		for (int i = 1; i <= 3; i++) Message(Binder.Child(shop.coinShop.transform, "BtnCoin" + i), root, "BuyCoin_" + i);
		Message(Binder.Child(shop.coinShop.transform, "BtnAdsFree"), root, "BuyAdsFree");
		for (int id = 73; id <= 75; id++) Message(Binder.Child(shop.bagShop.transform, "BtnBag" + id), root, "BuyBag_" + id);
		Message(Binder.Child(shop.transform, "BtnTabCoin"), root, "ShowCoinShop");
		Message(Binder.Child(shop.transform, "BtnTabBag"), root, "ShowBagShop");
		StoreN20Manager n2o = Binder.Add<StoreN20Manager>(Binder.Child(shop.transform, "N2OStore"));
		n2o.N20Shop.SetActive(false);
		n2o.VideoButton.transform.parent = n2o.N20Shop.transform;
		foreach (GameObject button in new[] { n2o.Button_1, n2o.Button_2, n2o.Button_1_hide, n2o.Button_2_hide })
		{
			button.transform.parent = n2o.VideoButton.transform;
		}
		Message(n2o.Button_1, n2o.gameObject, "WatchVideoNitro");
		Message(n2o.Button_2, n2o.gameObject, "WatchVideoNitro");
		for (int i = 1; i <= 3; i++) Message(Binder.Child(n2o.N20Shop.transform, "BtnN2O" + i), n2o.gameObject, "BuyNitro_" + i);
		Message(Binder.Child(shop.transform, "BtnTabN2O"), n2o.gameObject, "ShowN20Store");
		Message(Binder.Child(n2o.N20Shop.transform, "BtnCloseN2O"), n2o.gameObject, "HideN20Store");
		return root;
	}

	static GameObject RewardToast()
	{
		RewardToastManager toast = Root<RewardToastManager>("RewardToast");
		toast.x_Odd_Num = 150;
		toast.x_Even_Num = 75;
		Message(Binder.Child(toast.transform, "BtnClose"), toast.gameObject, "Btn_CloseRewardToast");
		return toast.gameObject;
	}

	/// <summary>A car model: body, wheels, nitro flames, lights and shadow.</summary>
	static GameObject Car(string alias)
	{
		GameObject car = new GameObject(alias);
		Binder.Child(car.transform, "Body").AddComponent<MeshRenderer>().material = new Material(Shader.Find("Diffuse"));
		foreach (string part in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR", "Nitro1", "Nitro2", "Nitro3", "LightR" })
		{
			Binder.Child(car.transform, part);
		}
		Binder.Child(car.transform, "Shadow").SetActive(false);
		return car;
	}

	// ---- helpers

	static T Root<T>(string name, params (string field, int length)[] arrays) where T : Component
	{
		return Binder.Add<T>(new GameObject(name), arrays);
	}

	static UILabel Label(Transform parent, string name)
	{
		return Binder.Child(parent, name).AddComponent<UILabel>();
	}

	/// <summary>A button that sends function to target when clicked (NGUI's UIButtonMessage).</summary>
	static void Message(GameObject button, GameObject target, string function)
	{
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
	}

	/// <summary>The avatar drawer slides by its own anchor and starts closed.</summary>
	static void Drawer(DrawerAnimationWidget panel, DrawerAvatar drawer)
	{
		UnityEngine.Object.DestroyImmediate(panel.anchor.gameObject);
		panel.anchor = drawer.gameObject.AddComponent<UIAnchor>();
		panel.anchor.pixelOffset = panel.positionOffSetOut;
		drawer.gameObject.SetActive(false);
	}
}
