/*
 * Drives the in-race HUD. On-screen button events, and the A/D/S/W keys in the Windows editor, set
 * four held flags for steering and braking. Each UpdateControls call replays the held buttons as
 * Began touches, then refreshes the speed, lap times, standing, drift-nitro gauge and a blinking
 * touch tip. The held flags are shared by the button callbacks, the tutorial checks in NextView
 * and NextViewScreenMode, and ResetGamebtn, which clears them and sends Ended touches. Awake must
 * run before the other methods, because it wires the button callbacks and builds the buttons array
 * that they index 0–3 as turn-left, turn-right, brake-left and brake-right.
 */
using System;
using UnityEngine;

public class RaceUI_NGUI : RaceUIBase
{
	/// <summary>
	/// Values stored in lastPressKey to record which turn button owns steering. The side pressed
	/// first keeps ownership until it is released, and the other side's presses are ignored
	/// meanwhile.
	/// </summary>
	private const int PRESSKEY_NONE = 0;

	private const int PRESSKEY_LEFT = 1;

	private const int PRESSKEY_RIGHT = 2;

	public GameButton gameButton;

	public MiniMap map;

	public UISprite spriteRaceMode;

	public UILabel labelSpeed;

	public UILabel[] labelTimes;

	public UILabel labelTip;

	public UILabel labelLap;

	public UILabel labelPosition;

	public RaceUI_Button btnSwitchInput;

	public UISprite spriteSwitchInput;

	public RaceUI_Button btnCamera;

	public UISprite spriteCamera;

	public RaceUI_Button btnPause;

	public RaceUI_ButtonX btnTurnLeft;

	public RaceUI_ButtonX btnTurnRight;

	public RaceUI_ButtonX btnBrakeLeft;

	public RaceUI_ButtonX btnBrakeRight;

	public RaceUI_Nitro itemNitro;

	public ScreenChange scrFlash;

	private GameObject raceInfo;

	private TutorialController tutorial;

	public Transform panelRoot;

	public GameObject panelControl;

	public GameObject racingWindow;

	public AwardHintWidget panelAward;

	public AwardHintWidget panelOut;

	public TenSecondsCountDown label10sCountDown;

	public ReadyGo resumeCountdown;

	public ScreenNitro scrNitro;

	public GameObject outNotice;

	public UILabel labelNotice;

	public GameObject noticeGravityInput;

	public GameObject noticeTurnLeft;

	public GameObject noticeTurnRight;

	public UISlider sliderDriftNitro;

	public UISprite spriteDriftNitro_hl;

	public UISprite spriteDriftNitro_l;

	public UISprite spriteDriftNitro_fg;

	public UISprite spriteDrift_bg;

	public TweenAlpha spriteDrift_bg_ta;

	public RaceUI_Button btnExit;

	public static Color32 color_screen_nitro_red;

	public static Color32 color_screen_nitro_yellow;

	public static Color32 color_screen_nitro_white;

	/// <summary>
	/// Fade-in alpha for the full-gauge highlight. ShowDriftNitro adds 0.1 per call while the gauge
	/// is full and clamps the sprite to 1, so after five calls the sprite shows 0.5. It drops back
	/// to 0 as soon as the gauge is not full.
	/// </summary>
	private float drift_nitro_hight_light_alpha;

	/// <summary>
	/// Reused for the drift light sprite's local position; ShowDriftNitro rewrites its x and y on
	/// every call.
	/// </summary>
	private Vector3 drift_notro_hight_light_pos = new Vector3(0f, 0f, 0f);

	public GameObject showTitlePanel;

	public GameObject controlNitro;

	public UILabel replayLabel;

	public UILabel touchTipLabel;

	/// <summary>
	/// 0 while the touch tip is fading out, 1 while it is fading back in.
	/// </summary>
	private float touchTipStep;

	/// <summary>
	/// Counts finished fade-out/fade-in cycles of the touch tip; the label is hidden once this
	/// passes 10.
	/// </summary>
	private int touchTipTimes;

	/// <summary>
	/// Fixed order: turn-left, turn-right, brake-left, brake-right. Each index matches the first
	/// argument passed to TestTouch_1 for that button.
	/// </summary>
	private RaceUI_ButtonX[] buttons;

	private float showWrongWay;

	private RaceMode raceMode;

	/// <summary>
	/// The watched car's top speed scaled by GLOBAL_SPEED_RATIO_DIV and truncated, cached in Setup.
	/// The speed label turns yellow at or above it.
	/// </summary>
	private int showTopSpeed;

	/// <summary>
	/// Starts at -1, so the first UpdateControls call that sees a standing of 0 or more reports it
	/// to raceMode.
	/// </summary>
	private int standing = -1;

	private int lastPressKey;

	/// <summary>
	/// Set while the nitro purchase dialog is open; BuyNitroContinue removes the dialog and clears
	/// this field.
	/// </summary>
	private AbstractController n2oController;

	public GameObject countTimePanel;

	public GameObject[] countNum;

	public GameObject winFont;

	public GameObject LoseFont;

	public GameObject btn_N20Fire_1;

	public GameObject btn_N20Fire_2;

	/// <summary>
	/// Sprites under the two nitro fire buttons; UpdateBtn_N20Fire dims or restores them together
	/// and needs both arrays to be the same length.
	/// </summary>
	private UISprite[] sps_1;

	private UISprite[] sps_2;

	/// <summary>
	/// Each held flag is set by a press handler or key and cleared by the matching up handler.
	/// While a flag is true, UpdateControls re-sends a Began touch to that button on every call.
	/// </summary>
	private bool turnLeftHeld;

	private bool turnRightHeld;

	private bool brakeLeftHeld;

	private bool brakeRightHeld;

	/// <summary>
	/// One formatted time string per lap label, indexed by lap number starting at 0.
	/// </summary>
	private string[] formatedRecords = new string[3];

	public GameObject skipTutorialPanel;

	/// <summary>
	/// Once true, any NextView call while the tutorial pause is active completes the current step,
	/// whatever input is held.
	/// </summary>
	public bool skip;

	private UIButtonMessage btnN20_1;

	private UIButtonMessage btnN20_2;

	/// <summary>
	/// Real time at which drift nitro was fired during a drift; UpdateDrift pairs it with _start to
	/// open a two-second window.
	/// </summary>
	public float _starttime;

	public bool _start;

	static RaceUI_NGUI()
	{
		// Red and yellow at alpha 147 tint the nitro screen overlay in ShowShitMessage, red for
		// stock nitro and yellow for drift nitro.
		RaceUI_NGUI.color_screen_nitro_red = new Color32(byte.MaxValue, 0, 0, 147);
		RaceUI_NGUI.color_screen_nitro_yellow = new Color32(247, 183, 47, 147);
		RaceUI_NGUI.color_screen_nitro_white = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
	}

	private void Awake()
	{
		NewN2OPauseView.isCanShow = true;
		// Multi-touch lets a turn button and a brake button be held at the same time.
		Input.multiTouchEnabled = true;
		btnTurnLeft.Setup(TurnLeftPressedImp, TurnLeftReleaseImp);
		btnTurnRight.Setup(TurnRightPressedImp, TurnRightReleaseImp);
		// Both brake buttons share one pair of handlers, so either of them sets brakeKey.
		btnBrakeLeft.Setup(BrakePressedImp, BrakeReleaseImp);
		btnBrakeRight.Setup(BrakePressedImp, BrakeReleaseImp);
		buttons = new RaceUI_ButtonX[4]
		{
			btnTurnLeft,
			btnTurnRight,
			btnBrakeLeft,
			btnBrakeRight
		};
		// Sets widget visibility from the static race flags before the first frame.
		ResetRaceGui(RaceManager.IsNormal, RaceManager.AfterGame, SceneConstant.isAwardRank);
		touchTipLabel.text = i18n.GetString(144);
		replayLabel.text = i18n.GetString(237);
		sps_1 = btn_N20Fire_1.GetComponentsInChildren<UISprite>();
		sps_2 = btn_N20Fire_2.GetComponentsInChildren<UISprite>();
		btnN20_1 = btn_N20Fire_1.GetComponent<UIButtonMessage>();
		btnN20_2 = btn_N20Fire_2.GetComponent<UIButtonMessage>();
		screenModeTime = 0f;
		sensorModeTime = 0f;
	}

	/// <summary>
	/// Press handlers only mark the button as held and give the tutorial a chance to advance. The
	/// touch itself is sent later from UpdateControls.
	/// </summary>
	public void btn_TurnLeftPress()
	{
		turnLeftHeld = true;
		NextView();
	}

	public void btn_TurnRightPress()
	{
		turnRightHeld = true;
		NextView();
	}

	public void btn_BrakeLeftPress()
	{
		brakeLeftHeld = true;
		NextView();
	}

	public void btn_BrakeRightPress()
	{
		brakeRightHeld = true;
		NextView();
	}

	/// <summary>
	/// Tilt input from the base class is forwarded to the sensor-mode tutorial checks.
	/// </summary>
	public override void _NextView(float tilt)
	{
		NextViewScreenMode(tilt);
	}

	/// <summary>
	/// Opens the skip confirmation panel. While the tutorial pause is active, it also stops the
	/// resume sound and freezes race time until the panel is answered.
	/// </summary>
	public void Btn_SkipButton()
	{
		skipTutorialPanel.SetActive(value: true);
		if (gameButton.mode == btnMode.modePause)
		{
			raceManager.sound.StopResumeSound();
			raceManager.StopTheTime();
		}
	}

	/// <summary>
	/// Btn_SkipTutorialNo hides the panel and resumes time if paused. Then every pause-show entry
	/// is enabled, and either the current step is advanced (NextView ends it at once because skip
	/// is now set) or the button switches to run mode.
	/// </summary>
	public void Btn_SkipTutorialYes()
	{
		skip = true;
		gameButton.SetButtonSkip(highLight: false);
		Btn_SkipTutorialNo();
		for (int i = 0; i < gameButton.btnPauseShow.Length; i++)
		{
			gameButton.btnPauseShow[i] = true;
		}
		if (gameButton.mode == btnMode.modePause)
		{
			NextView();
		}
		else
		{
			gameButton.BtnModeToModeRun();
		}
	}

	public void Btn_SkipTutorialNo()
	{
		skipTutorialPanel.SetActive(value: false);
		if (gameButton.mode == btnMode.modePause)
		{
			raceManager.ResumeTheTime();
		}
	}

	public void NextViewScreenMode(float tilt)
	{
		// Tilt-steering tutorial steps are advanced by the tilt value. Step 4 needs the left
		// brake held with tilt above 0.15, and step 6 needs the right brake held with tilt below
		// -0.15.
		if (tutorial != null && gameButton.mode == btnMode.modePause && GetInputMode() == RaceUIBase.InputMode.SensorMode)
		{
			if (tutorial.viewIndex == 4)
			{
				if (brakeLeftHeld && tilt > 0.15)
				{
					tutorial.GetCurrentView().StepDone();
				}
			}
			else if (tutorial.viewIndex == 6)
			{
				if (brakeRightHeld && tilt < -0.15)
				{
					tutorial.GetCurrentView().StepDone();
				}
			}
			else if (tutorial.viewIndex == 2 && tutorial.GetCurrentView().CheckPasstime(2f))
			{
				tutorial.GetCurrentView().StepDone();
			}
		}
	}

	/// <summary>
	/// In screen mode, step 4 needs turn-right plus the left brake held together, step 6 needs
	/// turn-left plus the right brake, and every other step ends on any press. In sensor mode only
	/// steps 5 and 7 end here; steps 2, 4 and 6 are handled by tilt in NextViewScreenMode.
	/// </summary>
	public void NextView()
	{
		if (tutorial != null && gameButton.mode == btnMode.modePause)
		{
			if (skip)
			{
				tutorial.GetCurrentView().StepDone();
				return;
			}
			if (GetInputMode() == RaceUIBase.InputMode.ScreenMode)
			{
				if (tutorial.viewIndex == 4)
				{
					if (turnRightHeld && brakeLeftHeld)
					{
						tutorial.GetCurrentView().StepDone();
					}
				}
				else if (tutorial.viewIndex == 6)
				{
					if (turnLeftHeld && brakeRightHeld)
					{
						tutorial.GetCurrentView().StepDone();
					}
				}
				else
				{
					tutorial.GetCurrentView().StepDone();
				}
			}
			else if (GetInputMode() == RaceUIBase.InputMode.SensorMode && (tutorial.viewIndex == 5 || tutorial.viewIndex == 7))
			{
				tutorial.GetCurrentView().StepDone();
			}
		}
	}

	/// <summary>
	/// Up handlers clear the held flag and send an Ended touch at the button's own position
	/// straight away, so the release does not wait for the next UpdateControls call.
	/// </summary>
	public void btn_TurnLeftUp()
	{
		turnLeftHeld = false;
		buttons[0].TestTouch_1(0, TouchPhase.Ended, buttons[0].transform.position);
	}

	public void btn_TurnRightUp()
	{
		turnRightHeld = false;
		buttons[1].TestTouch_1(1, TouchPhase.Ended, buttons[1].transform.position);
	}

	public void btn_BrakeLeftUp()
	{
		brakeLeftHeld = false;
		buttons[2].TestTouch_1(2, TouchPhase.Ended, buttons[2].transform.position);
	}

	public void btn_BrakeRightUp()
	{
		brakeRightHeld = false;
		buttons[3].TestTouch_1(3, TouchPhase.Ended, buttons[3].transform.position);
	}

	public void ShowFinishFont(int standing)
	{
		LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
		bool win = false;
		// RaceType 0 wins in the top three (standing 0–2), type 2 in the top two, and type 1 always
		// wins. Any other type counts as a loss.
		switch (levelInfo.RaceType.Id)
		{
		case 0:
			if (standing < 3)
			{
				win = true;
			}
			break;
		case 2:
			if (standing < 2)
			{
				win = true;
			}
			break;
		case 1:
			win = true;
			break;
		}
		// Chapters 9 and 10 override the race-type rule so that only first place wins. For
		// example, race type 0 with standing 1 wins elsewhere but loses here.
		if (levelInfo.ChapterId == 9 || levelInfo.ChapterId == 10)
		{
			if (standing != 0)
			{
				win = false;
			}
		}
		if (win)
		{
			if (winFont != null)
			{
				winFont.SetActive(value: true);
			}
		}
		else if (LoseFont != null)
		{
			LoseFont.SetActive(value: true);
		}
		// Hides the racing window and releases all four buttons, so no steering or brake stays
		// held after the finish.
		racingWindow.SetActive(value: false);
		ResetGamebtn();
	}

	private void Start()
	{
		RaceManager.isFinish = false;
	}

	/// <summary>
	/// Ids 0–3 show exactly one entry of countNum, which needs at least four entries; any other id
	/// hides the panel. Id 3 schedules HideCountTime by name after one second, and that calls back
	/// here with -1.
	/// </summary>
	public void ShowCountTime(int id)
	{
		if (id < 0 || id >= 4)
		{
			countTimePanel.SetActive(value: false);
			return;
		}
		countTimePanel.SetActive(value: true);
		for (int i = 0; i < 4; i++)
		{
			if (id == i)
			{
				countNum[i].SetActive(value: true);
			}
			else
			{
				countNum[i].SetActive(value: false);
			}
		}
		if (id == 3)
		{
			Invoke("HideCountTime", 1f);
		}
	}

	public void HideCountTime()
	{
		ShowCountTime(-1);
	}

	/// <summary>
	/// In the normal case, match and non-match differ only in btnPause and btnExit: a match hides
	/// pause and shows exit, a non-match does the reverse. Non-normal play hides the driving
	/// controls, shows exit and the replay label, and after the game swaps the title, nitro and map
	/// for the touch tip.
	/// </summary>
	public void ResetRaceGui(bool isNormal, bool afterGame, bool isMatch)
	{
		if (isMatch)
		{
			if (isNormal)
			{
				btnTurnLeft.gameObject.SetActive(value: true);
				btnTurnRight.gameObject.SetActive(value: true);
				btnBrakeLeft.gameObject.SetActive(value: true);
				btnBrakeRight.gameObject.SetActive(value: true);
				btnSwitchInput.gameObject.SetActive(value: true);
				btnCamera.gameObject.SetActive(value: true);
				btnPause.gameObject.SetActive(value: false);
				btnExit.gameObject.SetActive(value: true);
				showTitlePanel.SetActive(value: true);
				controlNitro.SetActive(value: true);
				map.gameObject.SetActive(value: true);
				replayLabel.gameObject.SetActive(value: false);
				touchTipLabel.gameObject.SetActive(value: false);
			}
			else
			{
				btnTurnLeft.gameObject.SetActive(value: false);
				btnTurnRight.gameObject.SetActive(value: false);
				btnBrakeLeft.gameObject.SetActive(value: false);
				btnBrakeRight.gameObject.SetActive(value: false);
				btnSwitchInput.gameObject.SetActive(value: false);
				btnCamera.gameObject.SetActive(value: false);
				btnPause.gameObject.SetActive(value: false);
				btnExit.gameObject.SetActive(value: true);
				if (afterGame)
				{
					showTitlePanel.SetActive(value: false);
					controlNitro.SetActive(value: false);
					map.gameObject.SetActive(value: false);
					touchTipLabel.gameObject.SetActive(value: true);
				}
				else
				{
					showTitlePanel.SetActive(value: true);
					controlNitro.SetActive(value: true);
					map.gameObject.SetActive(value: true);
					touchTipLabel.gameObject.SetActive(value: false);
				}
				replayLabel.gameObject.SetActive(value: true);
			}
		}
		else if (isNormal)
		{
			btnTurnLeft.gameObject.SetActive(value: true);
			btnTurnRight.gameObject.SetActive(value: true);
			btnBrakeLeft.gameObject.SetActive(value: true);
			btnBrakeRight.gameObject.SetActive(value: true);
			btnSwitchInput.gameObject.SetActive(value: true);
			btnCamera.gameObject.SetActive(value: true);
			btnPause.gameObject.SetActive(value: true);
			btnExit.gameObject.SetActive(value: false);
			showTitlePanel.SetActive(value: true);
			controlNitro.SetActive(value: true);
			map.gameObject.SetActive(value: true);
			replayLabel.gameObject.SetActive(value: false);
			touchTipLabel.gameObject.SetActive(value: false);
		}
		else
		{
			btnTurnLeft.gameObject.SetActive(value: false);
			btnTurnRight.gameObject.SetActive(value: false);
			btnBrakeLeft.gameObject.SetActive(value: false);
			btnBrakeRight.gameObject.SetActive(value: false);
			btnSwitchInput.gameObject.SetActive(value: false);
			btnCamera.gameObject.SetActive(value: false);
			btnPause.gameObject.SetActive(value: false);
			btnExit.gameObject.SetActive(value: true);
			if (afterGame)
			{
				showTitlePanel.SetActive(value: false);
				controlNitro.SetActive(value: false);
				map.gameObject.SetActive(value: false);
				touchTipLabel.gameObject.SetActive(value: true);
			}
			else
			{
				showTitlePanel.SetActive(value: true);
				controlNitro.SetActive(value: true);
				map.gameObject.SetActive(value: true);
				touchTipLabel.gameObject.SetActive(value: false);
			}
			replayLabel.gameObject.SetActive(value: true);
		}
		// Runs after every branch, so controlNitro ends up hidden whatever the branch set.
		controlNitro.SetActive(value: false);
	}

	public override void Setup(RaceManager mgr)
	{
		base.Setup(mgr);
		// Starts the lap display at 1, applies the saved control and camera settings, builds the
		// race mode from this UI, and caches the scaled top speed used by ShowSpeedNum.
		UpdateLapInfo(1);
		UpdateControlWay(true);
		UpdateCameraView();
		map.Setup(mgr.Resource, mgr);
		raceMode = RaceMode.Create(this);
		itemNitro.Setup(watchCar);
		UpdateControls();
		panelAward.SetContent(LevelInfoManager.GetSelectedLevelInfo());
		// For example, a top speed of 200 with a ratio of 0.5 gives 100.
		showTopSpeed = (int)(watchCar.topSpeed * RaceConst.GLOBAL_SPEED_RATIO_DIV);
		touchTipTimes = 0;
	}

	public void UpdateLapInfo(int lap)
	{
		// Shows the current lap over the configured lap count, for example "2/3".
		labelLap.text = $"{lap}/{RaceManager.levelConfig.circles}";
	}

	public void UpdatePositionInfo()
	{
		// Standing is zero-based, so standing 0 in a six-car race reads "1/6".
		labelPosition.text = $"{watchCar.standing + 1}/{raceManager.PlayerCount}";
	}

	public override void ResetValue()
	{
		base.ResetValue();
		btnTurnLeft.Reset();
		btnTurnRight.Reset();
	}

	public override void Reset()
	{
		// Reset is also a Unity editor message, so the early return keeps it from touching race
		// objects when it is invoked outside play mode.
		if (Application.isEditor && !Application.isPlaying)
		{
			return;
		}
		ResetValue();
		labelTimes[0].text = "00:00.00";
		labelSpeed.text = "0";
		// Only the first lap-time label stays visible; NewLap reveals each later one. This needs
		// at least three labels.
		for (int i = 1; i < 3; i++)
		{
			labelTimes[i].cachedGameObject.SetActive(value: false);
		}
		StopHelp();
		HideRacingWindow();
		raceMode.Reset();
		map.Reset();
		label10sCountDown.Hide();
		RaceManager.instance.sound.Stop10SCountDown();
		UpdateLapInfo(1);
		itemNitro.Reset();
		panelAward.SetContent(LevelInfoManager.GetSelectedLevelInfo());
		StopInputHili();
		touchTipTimes = 0;
	}

	public override void NewLap(int lap)
	{
		raceMode.OnNewLap(lap);
		// The lap number is used directly as the index into labelTimes, whose first entry is the
		// first lap.
		labelTimes[lap].cachedGameObject.SetActive(value: true);
	}

	private void ShowSpeedNum()
	{
		// Truncates the scaled speed to a whole number, and turns the label yellow once it reaches
		// the cached top speed.
		int speed = (int)(watchCar.carSpeedKM * RaceConst.GLOBAL_SPEED_RATIO_DIV);
		labelSpeed.text = speed.ToString();
		if (speed >= showTopSpeed)
		{
			labelSpeed.color = Color.yellow;
		}
		else
		{
			labelSpeed.color = Color.white;
		}
	}

	private void ShowDriftNitro()
	{
		// Auto-driven cars leave the gauge untouched. Normal races read the hero car's nitro
		// props, and other modes read the static values in RaceGhostManager.
		if (watchCar.IsAutoDriver)
		{
			return;
		}
		if (RaceManager.IsNormal)
		{
			Prop_NitroDrift driftNitro = ((WMCar_Hero)watchCar).driftNitro;
			Prop_Nitro stockNitro = ((WMCar_Hero)watchCar).stockNitro;
			sliderDriftNitro.value = driftNitro.GetProgress();
			spriteDriftNitro_fg.alpha = 1f;
			// The light marker shows only while the gauge is not full, the car is drifting, and
			// drift nitro is not in use.
			bool showLight = false;
			if (driftNitro.IsFull())
			{
				spriteDriftNitro_fg.gameObject.SetActive(value: false);
				spriteDriftNitro_hl.gameObject.SetActive(value: true);
				drift_nitro_hight_light_alpha += 0.1f;
				spriteDriftNitro_hl.alpha = ((!(drift_nitro_hight_light_alpha > 1f)) ? drift_nitro_hight_light_alpha : 1f);
			}
			else
			{
				spriteDriftNitro_fg.gameObject.SetActive(value: true);
				spriteDriftNitro_hl.gameObject.SetActive(value: false);
				drift_nitro_hight_light_alpha = 0f;
				if (!driftNitro.IsBeUsed() && watchCar.IsDrift)
				{
					showLight = true;
				}
			}
			// The background pulse runs only when the stock nitro has cooled down and is empty
			// while the drift gauge is full.
			if (stockNitro.currentCoolTime <= 0f && driftNitro.IsFull() && stockNitro.currentProgress <= 0f)
			{
				spriteDrift_bg.gameObject.SetActive(value: true);
				spriteDrift_bg_ta.enabled = true;
			}
			else
			{
				spriteDrift_bg.gameObject.SetActive(value: false);
				spriteDrift_bg_ta.enabled = false;
			}
			if (showLight)
			{
				spriteDriftNitro_l.gameObject.SetActive(value: true);
				float progress = driftNitro.GetProgress();
				Vector2 fullSize = sliderDriftNitro.fullSize;
				// The marker sits at the filled end of the bar. For example, progress 0.5 on a
				// 200-wide bar with an offset of -100 gives x = 0.
				float posX = progress * fullSize.x + AdController.instance.spriteDriftNitro_l_pos_X;
				drift_notro_hight_light_pos.x = posX;
				drift_notro_hight_light_pos.y = AdController.instance.spriteDriftNitro_l_pos_Y;
				spriteDriftNitro_l.cachedTransform.localPosition = drift_notro_hight_light_pos;
			}
			else
			{
				spriteDriftNitro_l.gameObject.SetActive(value: false);
				drift_notro_hight_light_pos.x = AdController.instance.spriteDriftNitro_l_pos_X;
				drift_notro_hight_light_pos.y = AdController.instance.spriteDriftNitro_l_pos_Y;
				spriteDriftNitro_l.cachedTransform.localPosition = drift_notro_hight_light_pos;
			}
		}
		else
		{
			sliderDriftNitro.value = RaceGhostManager.DriftNitroProgress;
			spriteDriftNitro_fg.alpha = 1f;
			bool ghostShowLight = false;
			// In this branch "full" means progress exactly equal to 1f. The foreground sprite is
			// not toggled here, unlike the normal branch.
			if (RaceGhostManager.DriftNitroProgress == 1f)
			{
				spriteDriftNitro_hl.gameObject.SetActive(value: true);
				drift_nitro_hight_light_alpha += 0.1f;
				spriteDriftNitro_hl.alpha = ((!(drift_nitro_hight_light_alpha > 1f)) ? drift_nitro_hight_light_alpha : 1f);
			}
			else
			{
				spriteDriftNitro_hl.gameObject.SetActive(value: false);
				drift_nitro_hight_light_alpha = 0f;
				if (RaceGhostManager.DriftNitroProgress > 0f && watchCar.IsDrift)
				{
					ghostShowLight = true;
				}
			}
			if (RaceGhostManager.NitroCoolTime <= 0f && RaceGhostManager.DriftNitroProgress == 1f && RaceGhostManager.StockNitroProgress <= 0f)
			{
				spriteDrift_bg.gameObject.SetActive(value: true);
				spriteDrift_bg_ta.enabled = true;
			}
			else
			{
				spriteDrift_bg.gameObject.SetActive(value: false);
				spriteDrift_bg_ta.enabled = false;
			}
			if (ghostShowLight)
			{
				spriteDriftNitro_l.gameObject.SetActive(value: true);
				float ghostProgress = RaceGhostManager.DriftNitroProgress;
				Vector2 fullSize = sliderDriftNitro.fullSize;
				float ghostPosX = ghostProgress * fullSize.x + AdController.instance.spriteDriftNitro_l_pos_X;
				drift_notro_hight_light_pos.x = ghostPosX;
				drift_notro_hight_light_pos.y = AdController.instance.spriteDriftNitro_l_pos_Y;
				spriteDriftNitro_l.cachedTransform.localPosition = drift_notro_hight_light_pos;
			}
			else
			{
				spriteDriftNitro_l.gameObject.SetActive(value: false);
				drift_notro_hight_light_pos.x = AdController.instance.spriteDriftNitro_l_pos_X;
				drift_notro_hight_light_pos.y = AdController.instance.spriteDriftNitro_l_pos_Y;
				spriteDriftNitro_l.cachedTransform.localPosition = drift_notro_hight_light_pos;
			}
		}
	}

	public override void UpdateBtn_N20Fire()
	{
		// If either sprite array is missing or the two lengths differ, it re-fetches them and
		// skips this update. Otherwise both buttons are shown at full alpha and enabled when drift
		// progress exceeds the threshold, and at 0.3 alpha and disabled when it does not.
		if (sps_1 != null && sps_1.Length > 0 && sps_2 != null && sps_2.Length == sps_1.Length)
		{
			for (int i = 0; i < sps_1.Length; i++)
			{
				if (watchCar.driftNitro.GetProgress() > AdController.instance.propressShowN20Button)
				{
					sps_1[i].alpha = 1f;
					sps_2[i].alpha = 1f;
					btnN20_1.enabled = true;
					btnN20_2.enabled = true;
				}
				else
				{
					sps_1[i].alpha = 0.3f;
					sps_2[i].alpha = 0.3f;
					btnN20_1.enabled = false;
					btnN20_2.enabled = false;
				}
			}
		}
		else
		{
			sps_1 = btn_N20Fire_1.GetComponentsInChildren<UISprite>();
			sps_2 = btn_N20Fire_2.GetComponentsInChildren<UISprite>();
		}
	}

	protected override void UpdateControls()
	{
		// Re-sending Began for every held button on each call keeps each button reporting a press
		// for as long as its flag stays set.
		if (turnLeftHeld)
		{
			buttons[0].TestTouch_1(0, TouchPhase.Began, buttons[0].transform.position);
		}
		if (turnRightHeld)
		{
			buttons[1].TestTouch_1(1, TouchPhase.Began, buttons[1].transform.position);
		}
		if (brakeLeftHeld)
		{
			buttons[2].TestTouch_1(2, TouchPhase.Began, buttons[2].transform.position);
		}
		if (brakeRightHeld)
		{
			buttons[3].TestTouch_1(3, TouchPhase.Began, buttons[3].transform.position);
		}
		// Editor-only key mapping: A turns left, D turns right, S is the left brake and W the
		// right brake. GetKey marks a key held on every call, and GetKeyUp releases it once.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			if (Input.GetKey(KeyCode.A))
			{
				turnLeftHeld = true;
				NextView();
			}
			if (Input.GetKey(KeyCode.D))
			{
				turnRightHeld = true;
				NextView();
			}
			if (Input.GetKey(KeyCode.S))
			{
				brakeLeftHeld = true;
				NextView();
			}
			if (Input.GetKey(KeyCode.W))
			{
				brakeRightHeld = true;
				NextView();
			}
			if (Input.GetKeyUp(KeyCode.A))
			{
				turnLeftHeld = false;
				buttons[0].TestTouch_1(0, TouchPhase.Ended, buttons[0].transform.position);
			}
			if (Input.GetKeyUp(KeyCode.D))
			{
				turnRightHeld = false;
				buttons[1].TestTouch_1(1, TouchPhase.Ended, buttons[1].transform.position);
			}
			if (Input.GetKeyUp(KeyCode.S))
			{
				brakeLeftHeld = false;
				buttons[2].TestTouch_1(2, TouchPhase.Ended, buttons[2].transform.position);
			}
			if (Input.GetKeyUp(KeyCode.W))
			{
				brakeRightHeld = false;
				buttons[3].TestTouch_1(3, TouchPhase.Ended, buttons[3].transform.position);
			}
		}
		ShowSpeedNum();
		// Formats every lap up to and including the current one. Time records are in seconds and
		// are passed as hundredths, so 65.432 s becomes 6543.
		for (int lap = watchCar.currentLap, i = 0; i <= lap; i++)
		{
			formatedRecords[i] = RaceUIBase.FormatSeconds(i + 1, (int)(watchCar.timeRecords[i] * 100f));
			labelTimes[i].text = formatedRecords[i];
		}
		// raceMode hears about standings only when they change.
		if (standing != watchCar.standing)
		{
			standing = watchCar.standing;
			raceMode.OnNewStanding(standing);
		}
		ShowDriftNitro();
		raceMode.Update(Time.deltaTime);
		// brakeKey is cleared once a drift begins, so a brake still held during the drift no
		// longer counts as braking.
		if (brakeKey && watchCar.IsDrift)
		{
			brakeKey = false;
		}
		// Touch tip blink: alpha falls at 10 per second down to -1, then rises back to 1, taking
		// 0.2 s each way. The label is hidden after the eleventh full cycle.
		if (touchTipLabel.gameObject.activeSelf && touchTipTimes <= 10)
		{
			if (touchTipStep == 0f)
			{
				touchTipLabel.alpha -= Time.deltaTime * 10f;
				if (touchTipLabel.alpha <= -1f)
				{
					touchTipLabel.alpha = -1f;
					touchTipStep = 1f;
				}
			}
			else
			{
				touchTipLabel.alpha += Time.deltaTime * 10f;
				if (touchTipLabel.alpha >= 1f)
				{
					touchTipLabel.alpha = 1f;
					touchTipStep = 0f;
					touchTipTimes++;
					if (touchTipTimes > 10)
					{
						touchTipLabel.gameObject.SetActive(value: false);
					}
				}
			}
		}
	}

	protected void UpdateCameraView()
	{
		// DriveView 1 passes true to SetCameraView. The sprite update only handles values 0 and 1;
		// any other value leaves the sprite unchanged.
		raceManager.SetCameraView(GameSettings.DriveView == 1, false);
		UpdateCameraViewSprite();
	}

	private void UpdateCameraViewSprite()
	{
		switch (GameSettings.DriveView)
		{
		case 0:
			spriteCamera.spriteName = "youxineibu9-1";
			break;
		case 1:
			spriteCamera.spriteName = "youxineibu9";
			break;
		}
	}

	public override void SwitchCameraView()
	{
		// Camera switching is ignored unless the race status is Racing.
		if (raceManager.Status == RaceStatus.Racing)
		{
			UMengConstant.CheckFirstSwitchView();
			raceManager.SwitchCameraView();
			UpdateCameraViewSprite();
		}
	}

	public void ResetGamebtn()
	{
		turnLeftHeld = false;
		turnRightHeld = false;
		brakeLeftHeld = false;
		brakeRightHeld = false;
		// Sends Ended to all four buttons even if none was held, which forces every button back to
		// released.
		buttons[0].TestTouch_1(0, TouchPhase.Ended, buttons[0].transform.position);
		buttons[1].TestTouch_1(1, TouchPhase.Ended, buttons[1].transform.position);
		buttons[2].TestTouch_1(2, TouchPhase.Ended, buttons[2].transform.position);
		buttons[3].TestTouch_1(3, TouchPhase.Ended, buttons[3].transform.position);
	}

	protected override void ShowInputScreen()
	{
		spriteSwitchInput.spriteName = "youxineibu3";
		// Each button gets a fixed position and a touch rect given as x, y, width and height; for
		// example, turn-left accepts touches from x -960 to -608.
		btnTurnLeft.Show(new Vector3(-768f, -220f, 0f), new Rect(-960f, -84f, 352f, 456f));
		btnTurnRight.Show(new Vector3(768f, -220f, 0f), new Rect(608f, -84f, 352f, 456f));
		btnBrakeLeft.Show(new Vector3(-448f, -412f, 0f), new Rect(-608f, -284f, 320f, 256f));
		btnBrakeRight.Show(new Vector3(448f, -412f, 0f), new Rect(288f, -284f, 320f, 256f));
		watchCar.SetDriver(RaceConst.DriverMode.ScreenMode, this);
		ShowInputHili();
	}

	protected override void ShowInputSensor()
	{
		spriteSwitchInput.spriteName = "youxineibu3-1";
		// Sensor mode hides the turn buttons and steers from tilt, while the brakes keep the same
		// layout as screen mode.
		btnTurnLeft.SetActive(active: false);
		btnTurnRight.SetActive(active: false);
		btnBrakeLeft.Show(new Vector3(-448f, -412f, 0f), new Rect(-608f, -284f, 320f, 256f));
		btnBrakeRight.Show(new Vector3(448f, -412f, 0f), new Rect(288f, -284f, 320f, 256f));
		watchCar.SetDriver(RaceConst.DriverMode.SensorMode, this);
		ShowInputHili();
	}

	private void ShowInputHili()
	{
		// Works only while racing. It clears any earlier notice and its pending hide first, so
		// repeated switches restart the three-second timer.
		if (raceManager.Status == RaceStatus.Racing)
		{
			StopInputHili();
			if (inputMode == RaceUIBase.InputMode.ScreenMode)
			{
				noticeTurnLeft.SetActive(value: true);
				noticeTurnRight.SetActive(value: true);
			}
			else
			{
				noticeGravityInput.SetActive(value: true);
			}
			Invoke("StopInputHili", 3f);
		}
	}

	protected void StopInputHili()
	{
		CancelInvoke("StopInputHili");
		noticeGravityInput.SetActive(value: false);
		noticeTurnLeft.SetActive(value: false);
		noticeTurnRight.SetActive(value: false);
	}

	public override void ShowCountDown(int num)
	{
		base.ShowCountDown(num);
		// The count of 3 makes the control panel and this object visible before the countdown
		// continues.
		if (num == 3)
		{
			panelControl.SetActive(value: true);
			gameObject.SetActive(value: true);
		}
	}

	public override void ShowRacingWindow(bool showGo)
	{
		gameObject.SetActive(value: true);
		racingWindow.SetActive(value: true);
		ShowAwardWindow(show: false);
		base.ShowRacingWindow(showGo);
	}

	public override void HideRacingWindow()
	{
		racingWindow.SetActive(value: false);
		ShowAwardWindow(show: false);
	}

	public void SwitchInputImp()
	{
		UMengConstant.CheckFirstSwitchControl();
		// Switches to sensor input only from screen mode and only when the gravity sensor is
		// enabled. Every other case selects screen input.
		if (inputMode == RaceUIBase.InputMode.ScreenMode && GameSettings.GravitySensorEnable)
		{
			SwitchInputSensor();
		}
		else
		{
			SwitchInputScreen();
		}
	}

	private void TurnLeftPressedImp(RaceUI_ButtonX btn)
	{
		if (lastPressKey != PRESSKEY_RIGHT)
		{
			// Steering grows with how long the button has been held, times 3, and is negative for
			// left; a press time of 0.2 gives -0.6.
			carSteer = (0f - btn.presstime) * 3f;
		}
	}

	/// <summary>
	/// With press true, the left side claims steering unless the right side already owns it. With
	/// press false, ownership is dropped only if the left side held it, and the right button's
	/// press time is reset in either case.
	/// </summary>
	private void TurnLeftReleaseImp(RaceUI_ButtonX btn, bool press)
	{
		if (press)
		{
			if (lastPressKey == PRESSKEY_RIGHT) return;
			lastPressKey = PRESSKEY_LEFT;
			carSteerPressed = -1;
			return;
		}
		if (lastPressKey == PRESSKEY_LEFT)
		{
			lastPressKey = PRESSKEY_NONE;
			carSteerPressed = 0;
		}
		btnTurnRight.ResetPressTime();
	}

	private void TurnRightPressedImp(RaceUI_ButtonX btn)
	{
		// Mirror of the left turn handler: positive steering, blocked while the left side owns
		// steering.
		if (lastPressKey != PRESSKEY_LEFT)
		{
			carSteer = btn.presstime * 3f;
		}
	}

	/// <summary>
	/// Mirror of TurnLeftReleaseImp with the sides swapped; on release it resets the left button's
	/// press time.
	/// </summary>
	private void TurnRightReleaseImp(RaceUI_ButtonX btn, bool press)
	{
		if (press)
		{
			if (lastPressKey == PRESSKEY_LEFT) return;
			lastPressKey = PRESSKEY_RIGHT;
			carSteerPressed = 1;
			return;
		}
		if (lastPressKey == PRESSKEY_RIGHT)
		{
			lastPressKey = PRESSKEY_NONE;
			carSteerPressed = 0;
		}
		btnTurnLeft.ResetPressTime();
	}

	private void BrakePressedImp(RaceUI_ButtonX btn)
	{
		brakeKey = true;
	}

	private void BrakeReleaseImp(RaceUI_ButtonX btn, bool press)
	{
		// A press turns the brake lights on after 0.3 s, so a tap shorter than that never lights
		// them. Release cancels the pending call and passes false to turn them off.
		if (press)
		{
			brakeKey = true;
			Invoke("TurnOnBlackLights", 0.3f);
		}
		else
		{
			brakeKey = false;
			CancelInvoke("TurnOnBlackLights");
			watchCar.TurnOnBlackLights(press);
		}
	}

	protected void TurnOnBlackLights()
	{
		watchCar.TurnOnBlackLights(true);
	}

	public override TutorialController ShowHelp()
	{
		// Only normal races outside award rank get help. On a new-guide level it loads the
		// tutorial prefab once under panelRoot. It returns null in every other case, including
		// when a tutorial already exists.
		if (!RaceManager.IsNormal)
		{
			return null;
		}
		if (SceneConstant.isAwardRank)
		{
			return null;
		}
		gameObject.SetActive(value: true);
		if (RaceConst.IsNewGuideLevel && tutorial == null)
		{
			GameObject panel = ShowPanel(Resources.Load("Prefab/Race/_RaceTutorial") as GameObject);
			tutorial = panel.GetComponent<TutorialController>();
			tutorial.ShowHelp(this);
			return tutorial;
		}
		return null;
	}

	private GameObject ShowPanel(GameObject prefab)
	{
		GameObject panel = UnityEngine.Object.Instantiate(prefab) as GameObject;
		panel.transform.parent = panelRoot;
		return panel;
	}

	public override void StopHelp()
	{
		// Clearing the field after destroying the tutorial lets a later ShowHelp create it again.
		if (tutorial != null)
		{
			UnityEngine.Object.Destroy(tutorial.gameObject);
			tutorial = null;
		}
	}

	public override void SuspendHelp()
	{
		if (tutorial != null)
		{
			tutorial.Suspend();
		}
	}

	public override void ContinueHelp()
	{
		if (tutorial != null)
		{
			tutorial.Continue();
		}
	}

	public void EnableSwitchInputButton(bool enable)
	{
		btnSwitchInput.gameObject.SetActive(enable);
	}

	public override void NitroFire()
	{
		// Works only while racing. If the stored nitro can fire, it spends one from the saved
		// count, fires the stock nitro, and refreshes the HUD and the AI counts.
		if (raceManager.Status != RaceStatus.Racing)
		{
			return;
		}
		UMengConstant.CheckFirstUseN2O();
		if (itemNitro.CouldFire())
		{
			GameSettings.CountN2O--;
			watchCar.stockNitro.FireProp();
			itemNitro.OnNitroFire(updateNum: true);
			raceManager.UpdateAIN2OCount();
		}
		else if (itemNitro.NeedBuy() && !SceneConstant.isAwardRank && !raceManager.IsSuspended())
		{
			raceManager.Suspend();
			n2oController = NewN2OPauseController.Create(BuyNitroContinue);
			HideRacingWindow();
		}
	}

	public void DriftNitroFire()
	{
		// NextView runs first, so a tutorial step can advance even when the race is not running.
		NextView();
		if (raceManager.Status != RaceStatus.Racing)
		{
			return;
		}
		// curActiveId moves from 0 to 1 on the first fire and from 1 to 2 on the second; any other
		// value ignores the press. Each fire adds one to the saved count under "N20InGame".
		if (watchCar.driftNitro.curActiveId == 0)
		{
			PlayerPrefs.SetInt("N20InGame", PlayerPrefs.GetInt("N20InGame", 0) + 1);
			// Fired during a drift, it releases all buttons and opens the two-second window
			// checked in UpdateDrift; otherwise the prop may end at once.
			if (watchCar.IsDrift)
			{
				ResetGamebtn();
				_starttime = Time.realtimeSinceStartup;
				_start = true;
			}
			else
			{
				watchCar.canEndProp = true;
			}
			watchCar.driftNitro.curActiveId = 1;
			watchCar.driftNitro.FireProp();
		}
		else if (watchCar.driftNitro.curActiveId == 1)
		{
			PlayerPrefs.SetInt("N20InGame", PlayerPrefs.GetInt("N20InGame", 0) + 1);
			watchCar.driftNitro.curActiveId = 2;
			watchCar.driftNitro.FireProp();
		}
	}

	public void DelayCanEndProp()
	{
		watchCar.canEndProp = true;
	}

	public override void UpdateDrift()
	{
		// Uses real time, so the two-second window is not affected by the time scale. When it
		// closes, the prop may end only if drift nitro progress remains, and the window shuts
		// either way.
		if (_start && !watchCar.canEndProp && Time.realtimeSinceStartup - _starttime > 2f)
		{
			if (watchCar.driftNitro.currentProgress > 0f)
			{
				watchCar.canEndProp = true;
			}
			_start = false;
		}
	}

	private void BuyNitroContinue(GameObject go)
	{
		// Later calls after the controller has been cleared do nothing. Otherwise it refreshes the
		// nitro count, resumes the race, and reopens the racing window without showing Go.
		if (!(n2oController == null))
		{
			n2oController.Remove();
			n2oController = null;
			itemNitro.RefreshNitroCount(GameSettings.CountN2O);
			raceManager.Continue();
			ShowRacingWindow(showGo: false);
		}
	}

	public override void FlashScreen(UIEventListener.VoidDelegate hdlr)
	{
		scrFlash.ShowScreenFlash(hdlr);
	}

	public override void ShowSettlementWindow()
	{
		HideRacingWindow();
		base.ShowSettlementWindow();
	}

	public override void ShowShitMessage(StrategyManager.HeroEvent evt)
	{
		// Crash and drift events go to the tutorial view only on the level with Id 2, which is
		// cast to ViewTouchDrift. Stock nitro shows the overlay only when radial blur is
		// unsupported and tints it red. Drift nitro only changes the tint to yellow, and
		// DriftNitroEnd hides the overlay.
		switch (evt)
		{
		case StrategyManager.HeroEvent.CrashRoadSide:
		case StrategyManager.HeroEvent.DriftStart:
		case StrategyManager.HeroEvent.DriftStop:
			if (tutorial != null && LevelInfoManager.GetSelectedLevelInfo().Id == 2)
			{
				((ViewTouchDrift)tutorial.GetCurrentView()).OnHeroEvent(evt);
			}
			break;
		case StrategyManager.HeroEvent.FireNitro:
			if (!raceManager.carCamera.radialBlur.IsSupported())
			{
				scrNitro.gameObject.SetActive(value: true);
			}
			scrNitro.setTextureColor(color_screen_nitro_red);
			break;
		case StrategyManager.HeroEvent.DriftNitro:
			scrNitro.setTextureColor(color_screen_nitro_yellow);
			break;
		case StrategyManager.HeroEvent.DriftNitroEnd:
			scrNitro.gameObject.SetActive(value: false);
			break;
		}
	}

	public void ShowAwardWindow(bool show)
	{
		panelAward.gameObject.SetActive(show);
	}

	public void NextCheckPoint()
	{
		raceMode.NextCheckPoint();
	}

	/// <summary>
	/// Standing is zero-based, so standing 2 labels the two cars as positions 3 and 4. raceMode is
	/// cast to RaceMode_Out, so any other mode throws InvalidCastException here.
	/// </summary>
	public void OnKickout(int lap, int standing, string name1, string name2)
	{
		raceMode.OnNewStanding(0);
		panelOut.labelItem1.text = string.Format(i18n.GetString(16), standing + 1) + " " + name1;
		panelOut.labelItem2.text = string.Format(i18n.GetString(16), standing + 2) + " " + name2;
		panelOut.gameObject.SetActive(value: true);
		((RaceMode_Out)raceMode).UpdateWatchInfo(lap);
	}
}
