using UnityEngine;

/// <summary>
/// The game's tuning: race feel, nitro, rewards, showroom camera, cool times, and where the player
/// is in the tutorial.
/// </summary>
public class AdController
{
    public static AdController instance = new AdController();

    // Tutorial: a first run starts in modeLevel (the tutorial race); RefreshMode moves it on.
    public TutorialMode tutorialMode;
    public int tutorialCarId = 0;

    // Minutes of cool time after the second free coin video; hours before the video bag is offered
    // again on entering the main view.
    public float FreeVideoCoolTime = 30f;
    public float LastEnterGameTime = 24f;

    // Video bags 0..2: coins and experience coins of each ([id * 2], [id * 2 + 1]).
    public int[] videoBag = { 1000, 100, 2000, 200, 3000, 300 };

    // N2O a video gives on the race's N2O pause (NewN2OPauseView).
    public int videoN2O = 3;

    // Result screen: the rewards count up in addCount steps, spaceTime seconds apart.
    public float addCount = 30f;
    public float spaceTime = 0.03f;

    // Race: seconds from crossing the line to the result; engine torque factor; camera turn per
    // degree of drift; front wheel angle at full steer.
    public float delayTime = 2f;
    public float acceltimes = 1f;
    public float _speed = 1f;
    public float _wheelAngles = 30f;

    // Drift nitro: seconds it lasts, km/h and acceleration it adds at level 1 and 2, progress per
    // metre of drift, and the progress that shows the nitro button.
    public float n20Time = 3f;
    public float n20AddSpeed_1 = 20f;
    public float n20AddAcc_1 = 1f;
    public float n20AddSpeed_2 = 30f;
    public float n20AddAcc_2 = 2f;
    public float driftAddN20Speed = 0.01f;
    public float propressShowN20Button = 0.5f;
    public float spriteDriftNitro_l_pos_X = 0f;
    public float spriteDriftNitro_l_pos_Y = 0f;

    public AIN20Info aiN20Info = new AIN20Info();
    public LevelPos levelPos = new LevelPos();

    // Showroom camera: position and angles of the main view and the two garage views, the angle the
    // start sweep turns to, speeds, and the pitch range the player may turn it in.
    public bool canRotate = true;
    public Vector3 Pos = new Vector3(-4.85f, 1.48f, 0f);
    public Vector3 Ros = new Vector3(11.5f, 90f, 0f);
    public Vector3 carViewRos_1 = new Vector3(11.5f, 90f, 0f);
    public Vector3 carViewRos_2 = new Vector3(11.5f, 90f, 0f);
    public Vector3 rotateStartR = new Vector3(11.5f, 90f, 0f);
    public float rotateSpeed = 100f;
    public float autoRotateSpeedTimes = 1f;
    public float minAngle = 10f;
    public float maxAngle = 25f;

    public AdController()
    {
        RefreshMode();
    }

    /// <summary>
    /// Reads the tutorial step from the progress kept in GameSettings: the tutorial race until
    /// TutorialId moves on, then getting a car and upgrading a car until their ids are kept; five
    /// steps end it in any case.
    /// </summary>
    public void RefreshMode()
    {
        if (GameSettings.TutorialId == 0)
        {
            tutorialMode = TutorialMode.modeLevel;
        }
        else if (GameSettings.TutorialId >= 5)
        {
            tutorialMode = TutorialMode.over;
        }
        else if (GameSettings.TutorialGetCarId == 0)
        {
            tutorialMode = TutorialMode.modeGetCar;
        }
        // Any car may be the upgraded one, car 0 too: -1 is none yet.
        else if (GameSettings.TutorialUpgradeCarId < 0)
        {
            tutorialMode = TutorialMode.modeUpgradeCar;
        }
        else
        {
            tutorialMode = TutorialMode.over;
        }
    }
}
