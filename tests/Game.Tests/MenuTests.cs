/*
 * Drives the menus end to end through TestGame. Open starts a fresh game with loaded settings,
 * skips the tutorial and loads a scene. Tests then press buttons by object name with Click, read
 * UILabel text with Text and let time pass with wait commands. Find goes through GamePlayer, and
 * the tests treat a null result as an object that is gone or inactive. Assertions read shared
 * static state, such as GameSettings balances and EngineHost's active scene and quit flag, after
 * the clicks of the step before. Tests that change the language restore it in finally, since
 * i18n.CurrentLanguage outlives the test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menus, played through the player: scenes, clicks and frames.</summary>
public class MenuTests
{
	/// <summary>A first run with settings loaded, opening scene (the common scene on screen view).</summary>
	static void Open(string scene, int view = SceneConstant.VIEW_MAIN, bool signInDue = false)
	{
		TestGame.Fresh();
		GameSettings.isLoaded = false;
		GameSettings.LoadData();
		// Sign-in is marked as done today unless the test wants it due, so the sign-in view does
		// not open over the menu.
		if (!signInDue) GameSettings.SignInDataTime = DateTime.Now.Date.ToString();
		// A later run: the tutorial is over.
		GameSettings.IsFirstGame = -1;
		GameSettings.TutorialId = 5;
		AdController.instance.RefreshMode();
		// openGame 0 marks the first opening of the menu in this run; Reopen sets it to 1.
		NewMainView.openGame = 0;
		// commonView chooses which screen the common scene shows when it loads.
		SceneConstant.commonView = view;
		EngineHost.LoadScene(scene);
		// 0.2 s lets the loaded scene start before the test looks for its objects.
		TestGame.Play("wait 0.2");
	}

	static GameObject Find(string name) { return GamePlayer.Find(name); }

	static void Click(params string[] names)
	{
		foreach (string name in names)
		{
			// A missing or inactive button fails with its name, rather than the test clicking
			// nothing.
			Assert.True(Find(name) != null, "no active " + name);
			// Half a second after each click lets opening and closing animations end before the
			// next name is clicked.
			TestGame.Play("click " + name, "wait 0.5");
		}
	}

	static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }

	[Fact]
	public void MainMenuShowsThePlayerAndItsButtonsLeadToTheScreens()
	{
		Open(Constant.SCENE_NAME_MAIN);
		Assert.Equal(GameSettings.HeroName, Text("btnUserInfo/label"));
		Assert.Equal("Avatar_0", Find("btnUserInfo/imgFG").GetComponent<UISprite>().spriteName);
		// The avatar drawer steps from Avatar_0 to Avatar_1; Escape then closes it.
		Click("btnUserInfo", "btnNextAvatar");
		Assert.Equal("Avatar_1", Find("btnUserInfo/imgFG").GetComponent<UISprite>().spriteName);
		TestGame.Play("key Escape");
		Assert.Null(Find("drawerAvatar"));
		Click("btnHelp");
		Assert.NotNull(Find("ViewHelp(Clone)"));
		// btnCancel closes help before the settings button is pressed.
		Click("ViewHelp(Clone)/btnCancel", "btnSetting");
		Assert.Null(Find("ViewHelp(Clone)"));
		Assert.NotNull(Find("NewViewSetting(Clone)"));
		int coins = GameSettings.CountCoin;
		// Confirming the online dialog pays 300 coins and closes it.
		Click("btnOnline", "DialogCommon(Clone)/btnConfirm");
		Assert.Equal(coins + 300, GameSettings.CountCoin);
		Assert.Null(Find("DialogCommon(Clone)"));
		// Cancel leaves QuitRequested false; only confirming sets it.
		Click("btnQuit", "DialogCommon(Clone)/btnCancel");
		Assert.False(EngineHost.QuitRequested);
		Click("btnQuit", "DialogCommon(Clone)/btnConfirm");
		Assert.True(EngineHost.QuitRequested);
		// Each button gets a fresh Open, so the screen the last click left does not carry over.
		// Each one switches to the common scene and leaves PanMainView.entry at 0.
		foreach (var (button, screen) in new[] { ("btnGarage", "ViewCar(Clone)"), ("btnOffline", "ViewLevel(Clone)"), ("btnExam", "ViewExam(Clone)") })
		{
			Open(Constant.SCENE_NAME_MAIN);
			Click(button);
			Assert.Equal(Constant.SCENE_NAME_COMMON, EngineHost.ActiveScene);
			Assert.NotNull(Find(screen));
			Assert.Equal(0, PanMainView.entry);
		}
		// In Chinese the service button shows; it opens the service screen.
		i18n.CurrentLanguage = (int)i18n.LanguageEnum.Chinese;
		try
		{
			Open(Constant.SCENE_NAME_MAIN);
			Click("btnService");
			Assert.NotNull(Find("NewViewHelp(Clone)"));
		}
		finally
		{
			i18n.CurrentLanguage = (int)i18n.LanguageEnum.Default;
		}
	}

	[Fact]
	public void OpeningTheGameShowsSignInWhenADayPassedElseTheNextGiftOrTheVideoBag()
	{
		Open(Constant.SCENE_NAME_COMMON, signInDue: true);
		// No sign-in before a game is over (the first is the tutorial race); after one, it comes up.
		Assert.Null(Find("ViewSignIn(Clone)"));
		// A lost race reported to the result view counts as a finished game, so the next Reopen
		// shows the sign-in.
		NewResultView.Show(false, 1, 0, "AI", "01:00.00", false, false);
		Reopen();
		Click("ViewSignIn(Clone)/btnCancel");
		GameSettings.SignInDataTime = DateTime.Now.Date.ToString();
		// With sign-in taken today, successive openings show gift packs 73, 74 and 75 in turn.
		for (int gift = 73; gift <= 75; gift++)
		{
			Reopen();
			Assert.NotNull(Find("GiftBag" + gift + "(Clone)"));
		}
		// Once pack 73 is got, the next opening shows 74.
		ShopInfoData.datas[73].IsGot = true;
		Reopen();
		Assert.NotNull(Find("GiftBag74(Clone)"));
		// LastEnterGame set to one hour more than LastEnterGameTime hours ago makes the opening
		// show the video bag's bags2.
		PlayerPrefs.SetString("LastEnterGame", DateTime.Now.AddHours(-AdController.instance.LastEnterGameTime - 1).ToString());
		Reopen();
		Assert.NotNull(Find("VideoBag(Clone)/bags2"));
	}

	/// <summary>The main menu opened again in the same run, as the game opens it.</summary>
	static void Reopen()
	{
		// openGame 1 marks a reopening in the same run rather than a start.
		NewMainView.openGame = 1;
		SceneConstant.ShowCommonScene(SceneConstant.VIEW_MAIN);
		TestGame.Play("wait 0.2");
	}

	[Fact]
	public void SignInTakesTheDaysRewardOnceOrTwiceAndKeepsTheRow()
	{
		Open(Constant.SCENE_NAME_COMMON, signInDue: true);
		// A wealth level that scales the rewards: the coins paid are those shown.
		WealthManager.Wealth = WealthLevelData.datas[1].wealthBegin;
		int coins = GameSettings.CountCoin;
		Click("btnSign");
		Assert.Equal(DailyInfoData.datas[0].AwardHint, Text("ViewSignIn(Clone)/labelContent"));
		Click("ViewSignIn(Clone)/btnConfirm");
		Assert.Null(Find("ViewSignIn(Clone)"));
		// day1 is what the confirm actually paid; the hint formatted from string 450 must show
		// that same amount.
		int day1 = GameSettings.CountCoin - coins;
		Assert.Equal(string.Format(i18n.GetString(450), day1), DailyInfoData.datas[0].AwardHint);
		Assert.Equal(1, GameSettings.CountSignIn);
		Assert.Equal(1, GameSettings.CountSigninContinue);
		// SignInDataTime holds today's date, which is what makes the next sign-in fall on the same
		// day.
		Assert.Equal(DateTime.Now.Date, DateTime.Parse(GameSettings.SignInDataTime));
		// Again the same day: day 1 shows as taken and pays nothing.
		coins = GameSettings.CountCoin;
		Click("btnSign");
		Assert.Equal("Day 1", Text("ViewSignIn(Clone)/labelTitle"));
		Assert.Null(Find("ViewSignIn(Clone)/btnConfirm"));
		Assert.Null(Find("ViewSignIn(Clone)/btnVideo"));
		Click("ViewSignIn(Clone)/btnCancel");
		Assert.Equal(coins, GameSettings.CountCoin);
		// Two days in a row, then the third day's coins twice after a video.
		GameSettings.SignInDataTime = DateTime.Now.Date.AddDays(-1).ToString();
		GameSettings.CountSigninContinue = 2;
		coins = GameSettings.CountCoin;
		Click("btnSign", "ViewSignIn(Clone)/btnVideo");
		Assert.Equal(2 * day1 * DailyInfoData.datas[2].AwardCountOrId / DailyInfoData.datas[0].AwardCountOrId, GameSettings.CountCoin - coins);
		Assert.Equal(3, GameSettings.CountSigninContinue);
		// A missed day starts the row again at day 1.
		GameSettings.SignInDataTime = DateTime.Now.Date.AddDays(-3).ToString();
		Click("btnSign");
		Assert.Equal("Day 1", Text("ViewSignIn(Clone)/labelTitle"));
		Click("ViewSignIn(Clone)/btnCancel");
	}

	[Fact]
	public void GiftPacksAreRefusedUnpaidAndTheVideoBagPaysCoinsAndEXPCoins()
	{
		Open(Constant.SCENE_NAME_COMMON);
		int coins = GameSettings.CountCoin, exp = GameSettings.CountEXPCoin;
		GiftShowManager.instance.ShowGiftPopup(1);
		// Unpaid, the buy button changes neither the coins nor the pack's IsGot.
		Click("GiftBag73(Clone)/BtnBuy");
		Assert.Equal(coins, GameSettings.CountCoin);
		Assert.False(ShopInfoData.datas[73].IsGot);
		Click("GiftBag73(Clone)/BtnClose");
		Assert.Null(Find("GiftBag73(Clone)"));
		// The video bag pays videoBag[2] coins and videoBag[3] EXP coins, closes, shows a reward
		// toast and refreshes the title bar label.
		GiftShowManager.instance.ShowVideoBag(null, 1);
		Click("VideoBag(Clone)/BtnVideo");
		Assert.Equal(coins + AdController.instance.videoBag[2], GameSettings.CountCoin);
		Assert.Equal(exp + AdController.instance.videoBag[3], GameSettings.CountEXPCoin);
		Assert.Null(Find("VideoBag(Clone)"));
		Assert.NotNull(Find("RewardToast(Clone)"));
		Assert.Equal(GameSettings.CountCoin.ToString(), Text("btnCoin/label"));
	}

	[Fact]
	public void GarageBrowsesBuysPaintsAndUpgradesCars()
	{
		Open(Constant.SCENE_NAME_COMMON);
		Click("btnGarage");
		Assert.NotNull(Find("ViewCar(Clone)"));
		int coins = GameSettings.CountCoin;
		// Selecting a locked car does not make it the main car; buying it does.
		Click("cars1");
		Assert.Equal(0, GameSettings.MainCarId);
		Assert.NotNull(Find("cars1/imgLock"));
		Click("btnBuyCar");
		Assert.Equal(coins - CarInfoData.datas[1].BuyShopInfo.BuyInfo.price, GameSettings.CountCoin);
		Assert.Equal(1, GameSettings.MainCarId);
		Assert.Null(Find("cars1/imgLock"));
		Assert.Equal(GameSettings.CountCoin.ToString(), Text("ViewCar(Clone)/TitleBarInfo/btnCoin/label"));
		// The shown model is the prefab clone named after the car's Alias.
		Assert.Equal(CarInfoData.datas[1].Alias + "(Clone)", CommonController.instance.carShowWidget.carCube.name);
		// An EXP-coin car: refused while short, bought once the EXP coins are there.
		Click("cars5", "btnBuyCarByEXPCoin");
		Assert.True(CarInfoData.datas[5].IsLocked);
		// Exactly the EXP coins the car asks for are added, so the second click can pay.
		GameSettings.AddCountEXPCoin(CarInfoData.datas[5].VideoTimesOrEXPCoin);
		Click("btnBuyCarByEXPCoin");
		Assert.False(CarInfoData.datas[5].IsLocked);
		// A video car unlocks after its videos.
		Click("cars12", "btnVideoCar");
		// One click of btnWatchVideo per required video; after the last one the car unlocks and
		// becomes the main car.
		for (int i = 0; i < CarInfoData.datas[12].VideoTimesOrEXPCoin; i++) Click("btnWatchVideo");
		Assert.False(CarInfoData.datas[12].IsLocked);
		Assert.Equal(12, GameSettings.MainCarId);
		Click("btnToPaintPanel", "paints1");
		Assert.Equal(1, GameSettings.GetIndexCarPaint(CarInfoData.datas[12]));
		// The body material's name ends with _Paint followed by the chosen paint's Id.
		Assert.EndsWith("_Paint" + CarInfoData.datas[12].PaintArray[1].Id, CommonController.instance.carShowWidget.carCube.transform.FindChild("Body").renderer.material.name);
		Click("btnBack", "btnToUpgradePanel");
		Assert.NotNull(Find("panelUpgrade"));
		// 100000 extra coins cover the upgrade; only a drop in the coins is checked.
		GameSettings.AddCountCoin(100000);
		coins = GameSettings.CountCoin;
		Click("btnUpgrade");
		Assert.Equal(1, CarInfoData.datas[12].Level);
		Assert.True(GameSettings.CountCoin < coins);
		// Two backs leave the upgrade panel and the garage, and the main view then names the car
		// chosen last.
		Click("btnBack", "btnBack");
		Assert.NotNull(Find("ViewMain(Clone)"));
		Assert.Null(Find("ViewCar(Clone)"));
		Assert.Equal(CarInfoData.datas[12].CarName, Text("labelCarName"));
	}

	[Fact]
	public void TitleBarShowsTheWalletAndOpensTheStoresAndSettings()
	{
		Open(Constant.SCENE_NAME_COMMON);
		Assert.Equal(GameSettings.CountCoin.ToString(), Text("btnCoin/label"));
		Assert.Equal(GameSettings.CountEXPCoin.ToString(), Text("btnExpCoin/label"));
		GameSettings.AddCountEXPCoin(7);
		// Changing the EXP coins directly does not redraw the bar; UpdateDataAfterGetReward does.
		NewTitleBarInfoWidget.UpdateDataAfterGetReward();
		Assert.Equal(GameSettings.CountEXPCoin.ToString(), Text("btnExpCoin/label"));
		// The coin button opens the shop and switches the bar to its back state, showing btnBack
		// and hiding btnUserInfo; btnBack restores both.
		Click("btnCoin");
		Assert.NotNull(Find("Shop(Clone)"));
		Assert.Null(Find("TitleBarInfo(Clone)/btnUserInfo"));
		Click("TitleBarInfo(Clone)/btnBack");
		Assert.Null(Find("Shop(Clone)"));
		Assert.Null(Find("TitleBarInfo(Clone)/btnBack"));
		Assert.NotNull(Find("TitleBarInfo(Clone)/btnUserInfo"));
		// Settings closed with their own OK: the bar is back in its main state.
		Click("TitleBarInfo(Clone)/btnSetting", "NewViewSetting(Clone)/btnConfirm");
		Assert.Null(Find("NewViewSetting(Clone)"));
		Assert.Null(Find("TitleBarInfo(Clone)/btnBack"));
		Assert.NotNull(Find("TitleBarInfo(Clone)/btnUserInfo"));
	}

	[Fact]
	public void CoinStoreGivesFreeVideoCoinsThenWaitsAndTheN2OStoreSellsForCoins()
	{
		Open(Constant.SCENE_NAME_COMMON);
		Click("btnCoin", "BtnCoin1");
		int coins = GameSettings.CountCoin;
		// A fresh game holds 10000 coins, so the gain from the two videos can be read exactly.
		Assert.Equal(10000, coins);
		Assert.Equal("Free", Text("Shop(Clone)/CoolTime"));
		// The two video rewards together add 4000. After them Button_1 is swapped for its _hide
		// twin and the cool time counts down.
		Click("coinShop/VideoButton/Button_1");
		Click("coinShop/VideoButton/Button_2");
		Assert.Equal(coins + 4000, GameSettings.CountCoin);
		Assert.Null(Find("coinShop/VideoButton/Button_1"));
		Assert.NotNull(Find("coinShop/VideoButton/Button_1_hide"));
		// The pattern allows 29 or 30 minutes because seconds may pass between the video and the
		// read.
		Assert.Matches(@"^00:(29|30):\d\d$", Text("Shop(Clone)/CoolTime"));
		// Moving the stored date one second into the past ends the cool time, which shows after
		// one frame.
		Find("Shop(Clone)").GetComponent<StoreCoinManager>().date = DateTime.Now.AddSeconds(-1).ToString();
		TestGame.Play("wait 0.1");
		Assert.Equal("Free", Text("Shop(Clone)/CoolTime"));
		coins = GameSettings.CountCoin;
		int n2o = GameSettings.CountN2O;
		Click("BtnTabN2O", "BtnN2O1");
		ShopInfo pack = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString())[0];
		Assert.Equal(coins - pack.BuyInfo.price, GameSettings.CountCoin);
		Assert.Equal(n2o + pack.GoodAmountOrId, GameSettings.CountN2O);
		// The N2O store's free videos: 2 and 3 N2O, then its own cool time.
		n2o = GameSettings.CountN2O;
		// The two N2O videos add 5 N2O in total and start the N2O store's own countdown.
		Click("N20Shop/VideoButton/Button_1", "N20Shop/VideoButton/Button_2");
		Assert.Equal(n2o + 5, GameSettings.CountN2O);
		Assert.NotNull(Find("N20Shop/VideoButton/Button_1_hide"));
		Assert.Matches(@"^00:(29|30):\d\d$", Text("N2OStore/CoolTime"));
		// The race's N2O pause: a video gives N2O and goes on with the race.
		bool resumed = false;
		// isCanShow is set before Create; the callback records that the race was resumed.
		NewN2OPauseView.isCanShow = true;
		NewN2OPauseController.Create(button => resumed = true);
		n2o = GameSettings.CountN2O;
		TestGame.Play("wait 0.1");
		Click("btnVideoN20");
		Assert.True(resumed);
		Assert.Equal(n2o + AdController.instance.videoN2O, GameSettings.CountN2O);
	}

	[Fact]
	public void BuyWithCoinDialogTellsTheLackAndCloses()
	{
		Open(Constant.SCENE_NAME_COMMON);
		ComponentConstant.CreateDialogBuyWithCoin(GameSettings.CountCoin + 5000);
		TestGame.Play("wait 0.1");
		// The lack shown is the price minus the balance, 5000 here.
		Assert.Contains("5000", Text("DialogBuyWithCoin(Clone)/labelLackCoin"));
		Click("DialogBuyWithCoin(Clone)/btnCancel");
		Assert.Null(Find("DialogBuyWithCoin(Clone)"));
	}

	[Fact]
	public void SettingsAreSavedAndShownAgain()
	{
		Open(Constant.SCENE_NAME_COMMON);
		// A phone with a tilt sensor: tilt steering can be chosen.
		GameSettings.GravitySensorEnable = true;
		// Each click flips one widget to off; all four stored values become 0 and the background
		// sound stops.
		Click("btnSetting", "widgetMusicOn", "widgetSoundOn", "widgetGravityOff", "widgetFirstSightOff");
		Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { GameSettings.MusicSwitch, GameSettings.SoundSwitch, GameSettings.ControlWay, GameSettings.DriveView });
		Assert.False(GameObject.FindGameObjectWithTag(Constant.TAG_SOUND_BACKGROUND).audio.isPlaying);
		Click("NewViewSetting(Clone)/btnClose");
		Assert.Null(Find("NewViewSetting(Clone)"));
		Click("btnSetting");
		// Reopened, the view shows each setting's off state, read back from the stored values.
		foreach (string off in new[] { "widgetMusicOff", "widgetSoundOff", "widgetGravityOn", "widgetFirstSightOn" })
			Assert.NotNull(Find(off));
	}

	[Fact]
	public void LevelSelectShowsTheChapterAndAPickedLevelGoesThroughTheLoadingScreenToTheRace()
	{
		Open(Constant.SCENE_NAME_COMMON);
		// btnNext moves to chapter 2; btnPrev returns to the first chapter.
		Click("btnLevel", "btnNext");
		Assert.Equal("2", Text("labelChapter"));
		Click("btnPrev");
		// Only active level items are counted; the first chapter shows 6.
		GameObject[] items = EngineHost.SceneObjects.Where(o => o.name == "Itemlevel(Clone)" && o.activeInHierarchy).ToArray();
		Assert.Equal(6, items.Length);
		Assert.False(items[0].transform.FindChild("imgLock").gameObject.activeSelf);
		Assert.True(items[0].transform.FindChild("lightLevel").gameObject.activeSelf);
		Assert.True(items[1].transform.FindChild("imgLock").gameObject.activeSelf);
		// A locked level opens no info panel. Level 0 does open one and becomes the selected
		// level.
		UICamera.Click(items[1]);
		Assert.Null(Find("panelInfo"));
		UICamera.Click(items[0]);
		TestGame.Play("wait 0.1");
		LevelInfo info = LevelInfoManager.GetLevelInfoByLevelId(0);
		Assert.Equal(0, LevelInfoManager.GetSelectedLevelInfo().Id);
		Assert.Contains(info.TrackInfo.TrackName, Text("labelTrack"));
		Click("btnStart");
		Assert.Equal(Constant.SCENE_NAME_LOADING, EngineHost.ActiveScene);
		Assert.Contains(info.TrackInfo.TrackName, Text("labelTrack"));
		// The loading screen shows the track name and the first star coin reward with a plus sign.
		Assert.Equal("+" + info.StarRewardCoin[0], Text("panelInfoLabelStand1Coin"));
		// Loaded, the screen holds at 100% for a while, then goes on to the race.
		TestGame.Play("wait 2");
		Assert.Equal("LOADING... 100%", Text("labelProgress"));
		TestGame.Play("wait 2");
		Assert.Equal(RaceGhostManager.SCENE_NAME_RACE, EngineHost.ActiveScene);
	}

	[Fact]
	public void ExamScreenRefusesALockedExamAndStartsAnOpenOne()
	{
		Open(Constant.SCENE_NAME_COMMON, SceneConstant.VIEW_EXAM);
		// The second exam is locked, so start stays in the common scene while its title begins
		// with L-2; the first exam starts and loads.
		Click("btnNext", "btnStart");
		Assert.StartsWith("L-2 ", Text("labelTitle"));
		Assert.Equal(Constant.SCENE_NAME_COMMON, EngineHost.ActiveScene);
		Click("btnPrev", "btnStart");
		Assert.Equal(Constant.SCENE_NAME_LOADING, EngineHost.ActiveScene);
	}

	[Fact]
	public void HelpServiceAndAboutOpenAndClose()
	{
		Open(Constant.SCENE_NAME_COMMON);
		// Each view is built by its controller, given 0.1 s to fill its content label, then closed
		// with its own close button.
		foreach (var (create, name) in new (Func<AbstractController>, string)[] {
			(() => HelpController.Create(null), "ViewHelp(Clone)"), (() => NewHelpController.Create(null), "NewViewHelp(Clone)"),
			(() => NewAboutController.Create(null), "NewViewAbout(Clone)") })
		{
			create();
			TestGame.Play("wait 0.1");
			Assert.NotEqual("", Text(name + "/labelContent"));
			Click(name + "/btnClose");
			Assert.Null(Find(name));
		}
	}

	[Fact]
	public void ResultScreenPaysTheWinsRewardsAndDoublesThemAfterAVideo()
	{
		Open(Constant.SCENE_NAME_COMMON);
		LevelInfoManager.SetSelectedLevelInfo(0);
		LevelInfo info = LevelInfoManager.GetSelectedLevelInfo();
		int coins = GameSettings.CountCoin, exp = GameSettings.CountEXPCoin;
		// A win pays the first star coins, the first-pass coins and the record coins, plus the
		// three-star and first-pass EXP coins, all at once.
		NewResultView.Show(true, 0, 3, "Hero", "01:00.00", true, true);
		int won = info.StarRewardCoin[0] + info.FirstPassRewardCoin + info.RecordRewardCoin;
		Assert.Equal(coins + won, GameSettings.CountCoin);
		Assert.Equal(exp + info.mThreeEXPCoin + info.mFirstPassEXPCoin, GameSettings.CountEXPCoin);
		Assert.NotNull(Find("RewardToast(Clone)"));
		TestGame.Play("wait 3");
		Assert.Equal(info.StarRewardCoin[0].ToString(), Text("rewardslable11"));
		Assert.Equal("New Record", Text("rewardslable30"));
		// The video pays the coin reward a second time, and the label shows the doubled star
		// coins.
		Click("videoButton");
		Assert.Equal(coins + 2 * won, GameSettings.CountCoin);
		Assert.Equal((2 * info.StarRewardCoin[0]).ToString(), Text("rewardslable11"));
		Click("btnContinue");
		Assert.NotNull(Find("ViewLevel(Clone)"));
		coins = GameSettings.CountCoin;
		// A loss at standing 3 pays nothing, and the label shows place 4, one more than the index
		// passed.
		NewResultView.Show(false, 3, 0, "AI", "01:00.00", false, false);
		TestGame.Play("wait 0.1");
		Assert.NotNull(Find("panelLose"));
		Assert.Null(Find("panelWin"));
		Assert.Equal(coins, GameSettings.CountCoin);
		Assert.Equal(string.Format(i18n.GetString(16), 4), Text("labelStanding"));
	}

	[Fact]
	public void BackKeyGoesToTheTopDialogAndAClosedPackOnTheResultScreenOffersOneVideoBag()
	{
		Open(Constant.SCENE_NAME_MAIN);
		Click("btnQuit");
		// Escape closes the quit dialog instead of confirming it.
		TestGame.Play("key Escape", "wait 0.5");
		Assert.Null(Find("DialogCommon(Clone)"));
		Assert.False(EngineHost.QuitRequested);
		Open(Constant.SCENE_NAME_COMMON);
		NewResultView.Show(false, 1, 0, "AI", "01:00.00", false, false);
		// Closing pack 75 on the result screen offers the video bag; closing that leaves no second
		// one.
		GiftShowManager.instance.ShowGiftPopup(3);
		Click("GiftBag75(Clone)/BtnClose");
		Assert.NotNull(Find("VideoBag(Clone)"));
		Click("VideoBag(Clone)/BtnClose");
		Assert.Null(Find("VideoBag(Clone)"));
	}
}
