using UnityEngine;

/// <summary>
/// The race screen's logic below its NGUI widgets (RaceUI_NGUI): the player's input for the
/// car's driver (touch buttons or tilt), the pause screen, and the screen callbacks the race
/// manager drives.
/// </summary>
public class RaceUIBase : MonoBehaviour, RaceUI, PE_IUserInput
{
	public enum InputMode
	{
		ScreenMode,
		SensorMode
	}

	protected RaceManager raceManager;

	protected WMCar watchCar;

	protected InputMode inputMode;

	protected bool brakeKey;

	protected float carSteer;

	protected int carSteerPressed;

	/// <summary>
	/// Seconds raced with each input.
	/// </summary>
	protected float screenModeTime;

	protected float sensorModeTime;

	private bool isPause;

	private AbstractController pauseController;

	public bool BrakeKey
	{
		get { return brakeKey; }
	}

	public float CarSteer
	{
		get { return carSteer; }
	}

	public int CarSteerPressed
	{
		get { return carSteerPressed; }
	}

	/// <summary>
	/// A lap time as mm:ss.hh, e.g. 7512 hundredths gives "01:15.12"; the lap number is not shown.
	/// </summary>
	public static string FormatSeconds(int lap, int hundredths)
	{
		int seconds = hundredths / 100;
		return string.Format("{0:00}:{1:00}.{2:00}", seconds / 60, seconds % 60, hundredths % 100);
	}

	public InputMode GetInputMode()
	{
		return inputMode;
	}

	public void SetIsPause(bool isPause)
	{
		this.isPause = isPause;
	}

	/// <summary>
	/// Pause button: holds the race and opens the pause screen.
	/// </summary>
	public void PauseRace()
	{
		if (isPause || raceManager.Status != RaceStatus.Racing)
		{
			return;
		}
		SetIsPause(true);
		raceManager.Suspend();
		HideRacingWindow();
		ShowPauseWindow();
	}

	/// <summary>
	/// Pause screen's resume: the race goes on after its countdown.
	/// </summary>
	public void ContinueRace()
	{
		HidePauseWindow();
		raceManager.Resume();
	}

	/// <summary>
	/// Exit button of a replay: back to the menu.
	/// </summary>
	public void ExitRace()
	{
		SceneConstant.ShowCommonScene(SceneConstant.VIEW_MAIN);
	}

	public void RestartRace()
	{
		HidePauseWindow();
		SetIsPause(false);
		raceManager.Restart();
	}

	protected void UpdateControlWay(bool init)
	{
		if (GameSettings.ControlWay == (int)GameSettings.ControlWayEnum.GRAVITY && GameSettings.GravitySensorEnable)
		{
			SwitchInputSensor();
		}
		else
		{
			SwitchInputScreen();
		}
	}

	protected void SwitchInputScreen()
	{
		inputMode = InputMode.ScreenMode;
		GameSettings.ControlWay = (int)GameSettings.ControlWayEnum.KEY;
		ResetValue();
		ShowInputScreen();
	}

	protected void SwitchInputSensor()
	{
		inputMode = InputMode.SensorMode;
		GameSettings.ControlWay = (int)GameSettings.ControlWayEnum.GRAVITY;
		ResetValue();
		ShowInputSensor();
	}

	/// <summary>
	/// The tilt each frame in tilt mode, for the tutorial's tilt lessons.
	/// </summary>
	public virtual void _NextView(float tilt)
	{
	}

	public virtual void Setup(RaceManager mgr)
	{
		raceManager = mgr;
		watchCar = mgr.racer;
	}

	public virtual void ResetValue()
	{
		brakeKey = false;
		carSteer = 0f;
		carSteerPressed = 0;
	}

	public virtual void Reset()
	{
		ResetValue();
	}

	public virtual void NewLap(int lap)
	{
	}

	public virtual void UpdateBtn_N20Fire()
	{
	}

	protected virtual void UpdateControls()
	{
	}

	public virtual void SwitchCameraView()
	{
		raceManager.SwitchCameraView();
	}

	protected virtual void ShowInputScreen()
	{
		watchCar.SetDriver(RaceConst.DriverMode.ScreenMode, this);
	}

	protected virtual void ShowInputSensor()
	{
		watchCar.SetDriver(RaceConst.DriverMode.SensorMode, this);
	}

	public virtual void ShowCountDown(int num)
	{
	}

	public virtual void ShowRacingWindow(bool showGo)
	{
	}

	public virtual void HideRacingWindow()
	{
	}

	public virtual TutorialController ShowHelp()
	{
		return null;
	}

	public virtual void StopHelp()
	{
	}

	public virtual void SuspendHelp()
	{
	}

	public virtual void ContinueHelp()
	{
	}

	public virtual void NitroFire()
	{
	}

	public virtual void UpdateDrift()
	{
	}

	public virtual void FlashScreen(UIEventListener.VoidDelegate hdlr)
	{
		hdlr(gameObject);
	}

	/// <summary>
	/// The race is over for the player: its stars, best time, first pass and the next level's
	/// unlock are kept, and the result screen opens.
	/// </summary>
	public virtual void ShowSettlementWindow()
	{
		LevelInfo info = LevelInfoManager.GetSelectedLevelInfo();
		float time = watchCar.totalTime;
		int star = raceManager.finishedStatus == 0 ? Stars(info, watchCar.standing, time) : 0;
		bool win = star > 0;
		bool firstPass = win && GameSettings.GetLevelFirstPass(info.Id) != 1;
		bool newRecord = win && info.RecordTime > 0f && time < info.RecordTime;
		GameSettings.AddLevelPlayCount(info.Id);
		if (win)
		{
			PlayerPrefs.SetInt(LevelInfo.KEY_STARS + info.Id, Mathf.Max(star, info.UnlockStars));
			if (firstPass || newRecord)
			{
				PlayerPrefs.SetInt(LevelInfo.KEY_RECORD_TIME + info.Id, (int)(time * 100f));
			}
			GameSettings.SetLevelFirstPass(info.Id, true);
			UnlockNext(info);
		}
		WMCar first = raceManager.cars[0];
		NewResultView.Show(win, watchCar.standing, star, first.playerName, FormatSeconds(first.currentLap + 1, (int)(first.totalTime * 100f)), firstPass, newRecord);
	}

	/// <summary>
	/// Stars of a finished race, 0 for a loss (as RaceUI_NGUI.ShowFinishFont): a race wins 3, 2, 1
	/// for the first three places, a kick-out race 3, 2 for the first two, a time trial by its
	/// time limits; in chapters 9 and 10 only the first place wins.
	/// </summary>
	public static int Stars(LevelInfo info, int standing, float time)
	{
		if ((info.ChapterId == 9 || info.ChapterId == 10) && standing != 0)
		{
			return 0;
		}
		switch (info.RaceType.Id)
		{
		case (int)LevelTypeConfig.LevelType.Race:
			return standing < 3 ? 3 - standing : 0;
		case (int)LevelTypeConfig.LevelType.OutRun:
			return standing < 2 ? 3 - standing : 0;
		case (int)LevelTypeConfig.LevelType.TimeTrial:
			float[] limits = info.TimeLimitPassStandard;
			return time <= limits[0] ? 3 : (time <= limits[1] ? 2 : 1);
		}
		return 0;
	}

	/// <summary>
	/// Opens the level after a won one, in the levels (0..53) and in the exams (to 65).
	/// </summary>
	private static void UnlockNext(LevelInfo info)
	{
		int next = info.Id + 1;
		if (info.Id == LAST_LEVEL || next >= RaceConst.TUTORIAL_LEVEL_ID || !LevelInfoManager.IsLocked(next))
		{
			return;
		}
		PlayerPrefs.SetInt(Constant.GetKeyLevelLocked(next), -1);
		GameSettings.SetLevelNewUnlock(LevelInfoManager.GetLevelInfoByLevelId(next), true);
	}

	/// <summary>
	/// The last level before the exams.
	/// </summary>
	private const int LAST_LEVEL = 53;

	public virtual void ShowShitMessage(StrategyManager.HeroEvent evt)
	{
	}

	public void ShowSettingWindow()
	{
	}

	public void HideSettingWindow()
	{
	}

	public void ShowPauseWindow()
	{
		pauseController = NewPauseController.Create();
	}

	public void HidePauseWindow()
	{
		if (pauseController != null)
		{
			pauseController.Remove();
			pauseController = null;
		}
	}

	public void ShowFinishedWindow()
	{
		ShowSettlementWindow();
	}

	public void HideFinishedWindow()
	{
	}

	protected virtual void Update()
	{
		if (raceManager == null)
		{
			return;
		}
		if (inputMode == InputMode.SensorMode)
		{
			sensorModeTime += Time.deltaTime;
			_NextView(Input.acceleration.x);
		}
		else
		{
			screenModeTime += Time.deltaTime;
		}
		UpdateControls();
		UpdateBtn_N20Fire();
		UpdateDrift();
	}
}
