using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The race: races run through the race scene as the player plays them.</summary>
public class RaceTests
{
	static readonly List<string> problems = new List<string>();

	/// <summary>A new player (5 N2O) starts a race of the level; laps 0 keeps the level's laps.</summary>
	static RaceManager Start(int levelId, int laps = 0)
	{
		NewPlayer();
		LevelInfo level = LevelInfoManager.GetLevelInfoByLevelId(levelId);
		VehicleInfo vehicle = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
		LevelConfig config = RaceConfig.GetLevelConfig(level, vehicle);
		if (laps > 0) config.circles = laps;
		RaceGhostManager.StartNornalLevel(config, vehicle, 1, true);
		Assert.Equal(Constant.SCENE_NAME_LOADING, EngineHost.ActiveScene);
		Until(() => RaceManager.instance != null && RaceManager.instance.Status != RaceStatus.Idle, 5);
		return RaceManager.instance;
	}

	static void NewPlayer()
	{
		TestGame.Fresh();
		problems.Clear();
		EngineHost.Log = s => { if (s.StartsWith("Error") || s.StartsWith("Exception")) problems.Add(s); };
		GameSettings.isLoaded = false;
		GameSettings.LoadData();
		GameSettings.GravitySensorEnable = false;
		SceneConstant.isAwardRank = false;
		AdController.instance.RefreshMode();
	}

	static RaceManager Racing(int levelId, int laps = 0)
	{
		RaceManager m = Start(levelId, laps);
		Until(() => m.Status == RaceStatus.Racing, 15);
		return m;
	}

	/// <summary>Runs the game frame by frame until done (at most seconds of real time).</summary>
	static void Until(Func<bool> done, float seconds)
	{
		for (float t = 0f; !done(); t += GamePlayer.Frame)
		{
			Assert.True(t < seconds, "timed out");
			EngineHost.Step(GamePlayer.Frame);
		}
	}

	static void Play(params string[] commands)
	{
		TestGame.Play(commands);
	}

	static T Find<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	[Fact]
	public void RaceLoadsCountsDownRunsAndOpensTheResult()
	{
		RaceManager m = Start(0);
		RaceUI_NGUI ui = m.raceUI;
		LevelInfo level = LevelInfoManager.GetSelectedLevelInfo();
		Assert.Equal(RaceGhostManager.SCENE_NAME_RACE, EngineHost.ActiveScene);
		Assert.Equal(6, m.PlayerCount);
		Assert.IsType<WMCar_Hero>(m.racer);
		Assert.All(m.cars.Where(c => c != m.racer), c => Assert.IsType<DriverAuto>(c.CarDriver));
		Until(() => ui.countNum[0].activeSelf, 10);
		Assert.Equal(RaceStatus.Ready, m.Status);
		Assert.False(m.racer.enabled);
		Until(() => ui.countNum[2].activeSelf, 2.5f);
		Until(() => m.Status == RaceStatus.Racing, 1.5f);
		Assert.True(ui.countNum[3].activeSelf);

		Play("wait 6");
		Assert.True(m.racer.carSpeedKM > 60f);
		// The lap banner comes as each lap begins (the first at the start line).
		Assert.Equal("1/2", ui.labelTip.text);
		Assert.Equal((m.racer.standing + 1) + "/6", ui.labelPosition.text);
		string time = ui.labelTimes[0].text;
		float shown = int.Parse(time.Substring(0, 2)) * 60 + float.Parse(time.Substring(3), System.Globalization.CultureInfo.InvariantCulture);
		Assert.InRange(shown, m.racer.timeRecords[0] - 0.1f, m.racer.timeRecords[0]);
		Until(() => m.racer.currentLap == 1, 60);
		Assert.Equal("2/2", ui.labelLap.text);
		Assert.Equal("2/2", ui.labelTip.text);
		Assert.True(ui.labelTip.gameObject.activeSelf);
		Assert.True(ui.labelTimes[1].gameObject.activeSelf);
		Assert.True(m.racer.timeRecords[0] > 20f);

		Until(() => m.Status == RaceStatus.Stoped, 60);
		bool win = RaceUIBase.Stars(level, m.racer.standing, m.racer.totalTime) > 0;
		Assert.Equal(win, ui.winFont.activeSelf);
		Assert.Equal(!win, ui.LoseFont.activeSelf);
		Assert.IsType<DriverAuto>(m.racer.CarDriver);
		Until(() => Find<NewResultView>() != null, 5);
		Assert.Equal(win, Find<NewResultView>().IsCurrentWin);
		Assert.Contains("labelStanding: " + string.Format(i18n.GetString(16), m.racer.standing + 1), TestGame.Play("screen"));
		Assert.Equal(1, GameSettings.GetLevelPlayCount(level.Id));
		Assert.Empty(problems);
	}

	[Fact]
	public void WinStarsAndTheFinishFontFollowTheRaceType()
	{
		RaceManager m = Racing(1, 1);
		Assert.Equal(1, m.PlayerCount);
		LevelInfo trial = LevelInfoManager.GetSelectedLevelInfo();
		LevelInfo race = LevelInfoManager.GetLevelInfoByLevelId(0);
		LevelInfo outRun = LevelInfoManager.GetLevelInfoByLevelId(2);
		LevelInfo exam = LevelInfoManager.GetLevelInfoByLevelId(54);
		Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { 0, 1, 2, 3 }.Select(s => RaceUIBase.Stars(race, s, 0f)));
		Assert.Equal(new[] { 3, 2, 0 }, new[] { 0, 1, 2 }.Select(s => RaceUIBase.Stars(outRun, s, 0f)));
		Assert.Equal(new[] { 3, 0 }, new[] { 0, 1 }.Select(s => RaceUIBase.Stars(exam, s, 0f)));
		float[] limits = trial.TimeLimitPassStandard;
		Assert.Equal(new[] { 3, 2, 1 }, new[] { limits[0], limits[1], limits[2] + 60f }.Select(t => RaceUIBase.Stars(trial, 5, t)));

		// A time trial always wins; the win pays its stars, keeps the time and opens the next level.
		Until(() => m.Status == RaceStatus.Stoped, 60);
		Assert.True(m.raceUI.winFont.activeSelf);
		Until(() => Find<NewResultView>() != null, 5);
		Assert.True(Find<NewResultView>().IsCurrentWin);
		Assert.Equal(RaceUIBase.Stars(trial, 0, m.racer.totalTime), trial.UnlockStars);
		Assert.Equal((int)(m.racer.totalTime * 100f) / 100f, trial.RecordTime, 2);
		Assert.Equal(1, GameSettings.GetLevelFirstPass(trial.Id));
		Assert.False(LevelInfoManager.IsLocked(trial.Id + 1));
		Assert.Empty(problems);
	}

	[Fact]
	public void TouchButtonsTiltAndTheAutoDriverSteer()
	{
		RaceManager m = Racing(0);
		WMCar hero = m.racer;
		Assert.IsType<DriverScreen>(hero.CarDriver);
		Play("wait 4", "press btnTurnLeft", "wait 0.1");
		float early = hero.carSteer;
		Play("wait 0.1");
		Assert.True(hero.carSteer < early && early < 0f);
		// The key pressed first keeps the steering; when it lets go, the key still held steers
		// from the start of its ramp.
		Play("press btnTurnRight", "wait 0.1");
		Assert.True(hero.carSteer < 0f);
		Play("release btnTurnLeft", "wait 0.1");
		Assert.True(hero.carSteer > 0f);
		Assert.True(m.raceUI.btnTurnRight.presstime < 0.2f);
		Play("release btnTurnRight");
		Assert.Equal(0f, hero.carSteer);

		// Braking while turning at speed drifts; the drift fills the drift nitro; letting the
		// steer go ends it.
		Play("press btnTurnRight", "press btnBrakeLeft", "wait 0.2");
		Assert.True(hero.IsDrift);
		Assert.Equal(1, hero.register.laps[0].driftCount);
		Play("release btnBrakeLeft", "wait 1");
		Assert.True(hero.IsDrift);
		Assert.True(hero.driftNitro.currentProgress > 0f);
		Play("release btnTurnRight");
		Assert.False(hero.IsDrift);

		// Tilt steering, once the phone has a sensor; switching back to the buttons.
		Play("click btnSwitchInput");
		Assert.IsType<DriverScreen>(hero.CarDriver);
		Play("tilt 0.25");
		GameSettings.CheckGravitySensor();
		Play("click btnSwitchInput", "wait 0.1");
		Assert.IsType<DriverSensor>(hero.CarDriver);
		Assert.Equal((int)GameSettings.ControlWayEnum.GRAVITY, GameSettings.ControlWay);
		Assert.Equal(0.5f, hero.carSteer, 2);
		Assert.False(m.raceUI.btnTurnLeft.gameObject.activeSelf);
		Play("click btnSwitchInput");
		Assert.IsType<DriverScreen>(hero.CarDriver);
		Assert.Equal((int)GameSettings.ControlWayEnum.KEY, GameSettings.ControlWay);
		GameSettings.GravitySensorEnable = false;

		// The AI cars keep to the road.
		Play("wait 10");
		Assert.All(m.cars.Where(c => c != hero), c => Assert.True(c.WayAwareness.posInfo.left > 0f && c.WayAwareness.posInfo.right > 0f));
		Assert.Empty(problems);
	}

	[Fact]
	public void ATurnHeldIntoTheRoadSideKeepsTheCarAtTheWallAndCountsTheCrash()
	{
		RaceManager m = Racing(0);
		WMCar hero = m.racer;
		Play("wait 2", "press btnTurnRight", "wait 4");
		Assert.InRange(hero.WayAwareness.posInfo.right, 0.5f, 2.5f);
		Assert.True(hero.register.laps[0].crashRoadSideCount > 0);
		Assert.True(hero.carSpeedKM > 20f);
		Assert.Empty(problems);
	}

	[Fact]
	public void StockNitroPurchasePickupsAndTheTwoStageDriftNitro()
	{
		RaceManager m = Racing(0);
		WMCar hero = m.racer;
		RaceUI_NGUI ui = m.raceUI;
		// Steered to the middle of the road, the car drives through the first can: it burns the
		// pickup nitro and fills a quarter of the drift nitro; the can comes back.
		Play("wait 1", "press btnTurnLeft", "wait 0.3", "release btnTurnLeft");
		Until(() => !m.npm.points[0].activeSelf, 10);
		Play("wait 0.1");
		Assert.True(hero.IsPowerNtroActived(1));
		Assert.Equal(1, hero.register.laps[0].n2oPickCount);
		Assert.Equal(0.25f, hero.driftNitro.GetProgress(), 2);
		Play("wait 6");
		Assert.True(m.npm.points[0].activeSelf);

		// The stock nitro adds the rank's N2O top speed.
		Play("click itemNitro");
		float addon = ArchiveInfoManager.GetCurrentArchivement().N2OAddon / RaceConst.GLOBAL_SPEED_RATIO_DIV * 0.2777778f;
		Assert.Equal(hero.topSpeedMS + addon, hero.topSpeedMSLimited, 3);
		Play("wait 0.5");
		Assert.Equal(4, GameSettings.CountN2O);
		Assert.Equal("4", ui.itemNitro.labelCount.text);
		Assert.True(hero.carNitro);
		Play("wait 3");
		Assert.True(hero.carSpeedKM > hero.topSpeed);
		Play("wait 2");
		Assert.False(hero.carNitro);
		Assert.True(hero.stockNitro.currentCoolTime > 0f);

		// None left: the race stops for the N2O shop; a pack bought goes on with the race.
		GameSettings.CountN2O = 0;
		Play("wait 5", "click itemNitro");
		Assert.Equal(RaceStatus.Paused, m.Status);
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Find<NewN2OPauseView>());
		Play("click n2oWidget0/btnBuy");
		Assert.Equal(RaceStatus.Racing, m.Status);
		Assert.Null(Find<NewN2OPauseView>());
		Assert.True(GameSettings.CountN2O > 0);
		Assert.Equal(GameSettings.CountN2O.ToString(), ui.itemNitro.labelCount.text);
		Assert.Equal(GameSettings.CountN2O, hero.stockNitro.count);

		// Three more quarters fill the drift nitro; it fires in two stages, the second stronger.
		for (int i = 0; i < 3; i++) hero.driftNitro.AddProgress();
		Assert.True(hero.driftNitro.IsFull());
		Play("click btn_N20Fire_1");
		Assert.Equal(1, hero.driftNitro.curActiveId);
		Assert.True(hero.IsPowerNtroActived(4));
		float stage1 = hero.topSpeedMSLimited;
		Play("click btn_N20Fire_2");
		Assert.Equal(2, hero.driftNitro.curActiveId);
		Assert.True(hero.topSpeedMSLimited > stage1);
		Until(() => hero.driftNitro.curActiveId == 0, 5);
		Assert.False(hero.IsPowerNtroActived(4));
		Assert.Equal(0f, hero.driftNitro.currentProgress);
		Assert.Empty(problems);
	}

	[Fact]
	public void StrategyPacesTheAIGroupsAndFiresTheirNitro()
	{
		RaceManager m = Racing(0);
		WMCar hard = m.cars.First(c => c.carType == WMCar.CarType.AI_HARD);
		WMCar[] low = m.cars.Where(c => c.carType == WMCar.CarType.AI_LOW).ToArray();
		GameSettings.CountN2O = 20;
		// A player of the top rank (every exam passed), whose stock nitro adds the most, drives to
		// the middle of the road, past the cars ahead on the grid.
		foreach (LevelInfo exam in LevelInfoManager.GetExamChapter().LevelInfos) GameSettings.SetLevelFirstPass(exam.Id, true);
		Play("press btnTurnLeft", "wait 0.3", "release btnTurnLeft", "click itemNitro", "wait 8.6");
		Assert.Equal(1f, hard.VelocityRatio);
		Assert.True(m.racer.PassDistance - hard.PassDistance > 30f);
		// The first heartbeat, 10 s after the start: the hard group speeds up to catch the player,
		// and the cars far behind fire their nitro.
		Play("wait 1.5");
		Assert.Equal(1.1f, hard.VelocityRatio, 3);
		Assert.All(low, c => Assert.Equal(1f, c.VelocityRatio));
		Assert.True(hard.carNitro);
		Assert.Equal(RaceConfig.AI_COUNT, m.cars.Count(c => c.carNitro && c != m.racer));
		// The player brakes: once the hard car leads by 10 it is back to normal, and the low group
		// slows down when its last car leads by 50.
		Play("press btnBrakeLeft");
		Until(() => hard.VelocityRatio == 1f, 30);
		Assert.True(hard.PassDistance - m.racer.PassDistance > 10f);
		Until(() => low.All(c => c.VelocityRatio == 0.9f), 30);
		Assert.True(low.All(c => c.PassDistance - m.racer.PassDistance > 50f));
		Assert.Empty(problems);
	}

	[Fact]
	public void PauseResumesAfterItsCountdownRestartsAndQuits()
	{
		RaceManager m = Racing(0);
		WMCar hero = m.racer;
		Play("wait 2", "click btnPause");
		Assert.Equal(RaceStatus.Paused, m.Status);
		Assert.NotNull(Find<NewPauseView>());
		Assert.False(m.raceUI.racingWindow.activeSelf);
		Vector3 at = hero.carTransform.position;
		Play("wait 1");
		Assert.Equal(at, hero.carTransform.position);

		Play("click btnResume");
		Assert.Null(Find<NewPauseView>());
		Assert.Equal(RaceStatus.Resume, m.Status);
		Assert.Equal("3", m.raceUI.resumeCountdown.label.text);
		Play("wait 2");
		Assert.Equal(at, hero.carTransform.position);
		Play("wait 1.1");
		Assert.Equal(RaceStatus.Racing, m.Status);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(m.raceUI.racingWindow.activeSelf);
		Play("wait 1");
		Assert.NotEqual(at, hero.carTransform.position);

		Play("click btnPause", "click btnRestart");
		Assert.Equal(RaceStatus.Ready, m.Status);
		Assert.True(hero.PassDistance < 0f);
		Assert.Equal(0f, hero.totalTime);
		Until(() => m.Status == RaceStatus.Racing, 10);

		Play("click btnPause", "click btnQuit");
		Assert.Equal(Constant.SCENE_NAME_COMMON, EngineHost.ActiveScene);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(problems);
	}

	[Fact]
	public void TutorialRaceStepsThroughItsLessonsAndSkipMovesTheTutorialOn()
	{
		NewPlayer();
		Assert.Equal(TutorialMode.modeLevel, AdController.instance.tutorialMode);
		GameObject start = new GameObject("Welcome");
		start.SetActive(false);
		Binder.Add<Welcome>(start).imageMore.material = new Material(Shader.Find("Diffuse"));
		start.SetActive(true);
		Until(() => RaceManager.instance != null && RaceManager.instance.Status == RaceStatus.Racing, 20);
		RaceManager m = RaceManager.instance;
		Assert.Equal(RaceConst.TUTORIAL_LEVEL_ID, LevelInfoManager.GetSelectedLevelInfo().Id);
		TutorialController tc = Find<TutorialController>();
		GameButton game = m.raceUI.gameButton;
		Assert.True(game.btnSkip.activeSelf);

		// Each lesson holds the race until the player does what it asks.
		Until(() => tc.viewIndex == 0 && game.mode == btnMode.modePause, 5);
		Assert.IsType<ViewTalk>(tc.GetCurrentView());
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains(i18n.GetString(578), tc.msgLabels[0].text);
		// A pause and resume meanwhile leave the race held.
		Play("click btnPause", "click btnResume", "wait 4");
		Assert.Equal(0f, Time.timeScale);
		Play("click MsgBox0");
		Assert.Equal(btnMode.modeRun, game.mode);
		Assert.Equal(1f, Time.timeScale);
		Until(() => tc.viewIndex == 1 && game.mode == btnMode.modePause, 5);
		Assert.IsType<ViewUseNitro>(tc.GetCurrentView());
		Assert.True(m.raceUI.controlNitro.activeSelf);
		Play("press btnBrakeLeft", "release btnBrakeLeft");
		Assert.Equal(btnMode.modeRun, game.mode);
		Until(() => tc.viewIndex == 2 && game.mode == btnMode.modePause, 5);
		Assert.IsType<ViewTouchTurn>(tc.GetCurrentView());
		Play("click ScreenCover");
		Until(() => tc.viewIndex == 3 && game.mode == btnMode.modePause, 5);
		Assert.IsType<ViewPickNitro>(tc.GetCurrentView());
		Play("click MsgBox1");
		Until(() => tc.viewIndex == 4 && game.mode == btnMode.modePause, 10);
		Assert.IsType<ViewTouchDrift>(tc.GetCurrentView());
		// The drift lesson wants the right turn with the left brake.
		Play("click MsgBox0", "press btnTurnRight");
		Assert.Equal(btnMode.modePause, game.mode);
		Play("press btnBrakeLeft");
		Assert.Equal(btnMode.modeRun, game.mode);
		Play("release btnBrakeLeft", "release btnTurnRight");

		// Skipping passes the rest of the lessons and ends the tutorial.
		Play("click btnSkip", "click btnSkipYes", "wait 1");
		Assert.False(game.btnSkip.activeSelf);
		Assert.Equal(btnMode.modeRun, game.mode);
		Assert.Equal(1, GameSettings.TutorialId);
		Assert.Equal(TutorialMode.modeGetCar, AdController.instance.tutorialMode);
		Assert.Empty(problems);
	}

	[Fact]
	public void CameraSwitchesViewsWidensForNitroAndFliesOver()
	{
		RaceManager m = Start(0, 1);
		CarCamera cam = m.carCamera;
		Assert.False(cam.enabled);
		Assert.True(cam.carObserver.enabled);
		Vector3 from = cam.transform.position;
		Play("wait 0.5");
		Assert.NotEqual(from, cam.transform.position);
		Until(() => cam.enabled, 6);
		Assert.False(cam.carObserver.enabled);
		Until(() => m.Status == RaceStatus.Racing, 5);

		// The standard view (the default) is the driver's own; the overlook is the third person's.
		Assert.False(cam.IsThirdView);
		Play("click btnCamera");
		Assert.True(cam.IsThirdView);
		Assert.Equal(0, GameSettings.DriveView);
		Play("click btnCamera");
		Assert.True(cam.IsThirdView);
		Play("wait 1", "click btnCamera");
		Assert.False(cam.IsThirdView);
		Assert.Equal(1, GameSettings.DriveView);

		Assert.Equal(cam.fieldOfViewMin, cam.mainCamera.fieldOfView);
		Play("click itemNitro", "wait 1");
		Assert.Equal(cam.fieldOfViewMid, cam.mainCamera.fieldOfView, 1);
		Assert.True(cam.radialBlur.enabled);
		Play("wait 6");
		Assert.Equal(cam.fieldOfViewMin, cam.mainCamera.fieldOfView, 1);

		Until(() => m.Status == RaceStatus.Stoped, 60);
		Assert.False(cam.enabled);
		Assert.True(cam.carObserver.enabled);
		Assert.Empty(problems);
	}

	[Fact]
	public void KickOutRaceAndItsGhostReplay()
	{
		RaceManager m = Racing(2);
		WMCar hero = m.racer;
		// The player starts late: the last two are out at the player's first lap, the player too.
		Play("press btnBrakeLeft", "wait 15", "release btnBrakeLeft");
		Until(() => m.Status == RaceStatus.Stoped, 60);
		Assert.Equal(2, m.finishedStatus);
		Assert.True(m.raceUI.panelOut.gameObject.activeSelf);
		Assert.Contains(hero.playerName, m.raceUI.panelOut.labelItem2.text);
		Assert.Equal(1, m.cars.Count(c => !c.enabled));
		Until(() => Find<NewResultView>() != null, 5);
		Assert.False(Find<NewResultView>().IsCurrentWin);
		Assert.Contains("labelStanding: No.6", TestGame.Play("screen"));

		// The race's replay: ghosts play the recorded frames.
		Assert.True(RaceGhostManager.HasReplay);
		RaceGhostManager.StartReplay();
		Until(() => RaceManager.instance != null && RaceManager.instance.Status == RaceStatus.Racing, 20);
		m = RaceManager.instance;
		Assert.All(m.cars, c => Assert.IsType<WMCar_Ghost>(c));
		Assert.True(m.raceUI.replayLabel.gameObject.activeSelf);
		Assert.False(m.raceUI.btnPause.gameObject.activeSelf);
		Play("wait 6");
		Assert.True(m.cars.All(c => c == m.racer || c.PassDistance > 0f));
		Assert.True(m.racer.PassDistance < 0f);
		Until(() => m.Status == RaceStatus.StopAfterGamePB, 60);
		Play("click btnExit");
		Assert.Equal(Constant.SCENE_NAME_COMMON, EngineHost.ActiveScene);
		Assert.Empty(problems);
	}
}
