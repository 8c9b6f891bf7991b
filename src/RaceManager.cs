using UnityEngine;

/// <summary>
/// Invalid is -1, so Idle starts at 0; _MAX counts the states and must stay last.
/// </summary>
public enum RaceStatus
{
    Invalid = -1,

    Idle,
    Ready,
    Racing,
    Paused,
    Resume,
    Stoped,

    /// <summary>
    /// The PB states are race stops and waits added after Stoped.
    /// </summary>
    WaitPB,
    StopPB,
    StopAfterGamePB,
    ARPaused,
    _MAX
}
/// <summary>
/// Screen callbacks the race manager drives, from countdown to finish.
/// </summary>
public interface RaceUI
{
    void Setup(RaceManager mgr);

    void Reset();

    void ContinueRace();
    void RestartRace();

    void ShowCountDown(int clock);
    void ShowSettingWindow();
    void HideSettingWindow();

    void ShowRacingWindow(bool showGo);
    void HideRacingWindow();
    void ShowPauseWindow();
    void HidePauseWindow();
    void ShowFinishedWindow();
    void HideFinishedWindow();

    void NewLap(int lap);

    TutorialController ShowHelp();
    void StopHelp();
    void SuspendHelp();
    void ContinueHelp();

    /// <summary>
    /// The handler is an NGUI event delegate called after the flash.
    /// </summary>
    void FlashScreen(UIEventListener.VoidDelegate hdlr);

    /// <summary>
    /// Displays a message for a hero event raised by the strategy manager.
    /// </summary>
    void ShowShitMessage(StrategyManager.HeroEvent evt);
}

/// <summary>
/// Runs a race in the race scene: sets up the track, the player's car and the level's AI cars,
/// the camera and the race screen; shows the flyover and the 3-2-1 countdown;
/// keeps the standings while the cars race; finishes, pauses and restarts the race. In a
/// non-normal race (a replay) the cars are ghosts that play back recorded frames.
/// </summary>
public class RaceManager : MonoBehaviour
{
    /// <summary>
    /// Layer of the cars.
    /// </summary>
    public const int LAYER_CAR = 14;

    /// <summary>
    /// Seconds from the end of the race to the result screen.
    /// </summary>
    private const float RESULT_DELAY = 3f;

    /// <summary>
    /// The starting grid: first row this far behind the line, rows this far apart, columns this
    /// far from the middle.
    /// </summary>
    private const float GRID_START = 6f;
    private const float GRID_ROW = 8f;
    private const float GRID_COLUMN = 3f;

    public static RaceManager instance;

    public static bool IsNormal = true;

    public static bool AfterGame;

    public static bool isFinish;

    public static LevelConfig levelConfig;

    public RaceUI_NGUI raceUI;

    public CarCamera carCamera;

    public SoundController sound;

    public WMRaceWay raceway;

    public NitroPointManager npm;

    public GameObject crashEmitter;

    public GameObject hSkidMarks;

    public GameObject nitroParticle;

    public GameObject particleEatNitro;

    public GameObject racerCard;

    public GameObject tireParticle;

    /// <summary>
    /// The standing numbers on the racer cards, by standing.
    /// </summary>
    public Mesh[] meshPositions;

    [HideInInspector]
    public WMCar racer;

    /// <summary>
    /// The cars in standing order.
    /// </summary>
    [HideInInspector]
    public WMCar[] cars;

    /// <summary>
    /// How the player's race ended: 0 finished, 2 kicked out.
    /// </summary>
    [HideInInspector]
    public int finishedStatus;

    private RaceResource resource = new RaceResource();

    private RaceStatus status = RaceStatus.Idle;

    private RaceStatus statusBeforePause;

    private StrategyManager strategy;

    private Vector3[] gridPositions;

    private Quaternion gridRotation;

    private float countdownTime = -1f;

    private int countdown;

    private bool started;

    private int lapFontShown;

    public RaceResource Resource
    {
        get { return resource; }
    }

    public RaceStatus Status
    {
        get { return status; }
    }

    public int PlayerCount
    {
        get { return cars.Length; }
    }

    private void Awake()
    {
        instance = this;
        Time.timeScale = 1f;
    }

    private void Start()
    {
        raceway.Setup(levelConfig.reverse);
        RaceGhostManager.envCameraManager = new EnvCameraManager(carCamera.mainCamera);
        CreateCars();
        carCamera.Setup(resource, racer);
        carCamera.enabled = true;
        strategy = StrategyManager.Init(this);
        raceUI.Setup(this);
        if (!IsNormal)
        {
            // The race screen set the player's driver; a ghost moves by its recorded frames.
            racer.CarDriver = new AbstractDriver(racer, racer.WayAwareness);
        }
        raceUI.Reset();
        PlaceCars();
        StartCountDown();
    }

    /// <summary>
    /// The player's car (a ghost in a replay) and the AI cars, the player's at the back of the grid.
    /// </summary>
    private void CreateCars()
    {
        VehicleInfo[] ais = levelConfig.aiVehicles;
        cars = new WMCar[ais.Length + 1];
        for (int id = 0; id < cars.Length; id++)
        {
            bool hero = id == ais.Length;
            GameObject model = Object.Instantiate(Resources.Load(RaceResource.CAR_MODEL)) as GameObject;
            model.name = hero ? "Hero" : "AI" + id;
            model.layer = LAYER_CAR;
            WMCar car;
            if (!IsNormal)
            {
                car = model.AddComponent<WMCar_Ghost>();
            }
            else if (hero)
            {
                car = model.AddComponent<WMCar_Hero>();
            }
            else
            {
                car = model.AddComponent<WMCar_AI>();
            }
            car.Setup(id, hero ? levelConfig.vehicle : ais[id], this, !hero);
            cars[id] = car;
        }
        racer = cars[ais.Length];
        Vector3 start = raceway.Center(raceway.First);
        Vector3 forward = (raceway.Center(raceway.First.Next) - start).normalized;
        Vector3 right = new Vector3(forward.z, 0f, -forward.x);
        gridRotation = Quaternion.LookRotation(forward);
        gridPositions = new Vector3[cars.Length];
        for (int i = 0; i < cars.Length; i++)
        {
            gridPositions[i] = start - forward * (GRID_START + GRID_ROW * (i / 2)) + right * (i % 2 == 0 ? -GRID_COLUMN : GRID_COLUMN);
        }
    }

    /// <summary>
    /// Puts the cars on the grid, held until the start.
    /// </summary>
    private void PlaceCars()
    {
        WMCar[] byId = (WMCar[])cars.Clone();
        foreach (WMCar car in byId)
        {
            car.Restart(gridPositions[car.carId], gridRotation);
            car.WayAwareness.ForceUpdate();
            car.enabled = false;
        }
        started = false;
        UpdateStandings();
    }

    private void StartCountDown()
    {
        status = RaceStatus.Ready;
        countdownTime = -1f;
        raceUI.HideRacingWindow();
        carCamera.StartCountDownCarObserver();
    }

    private void Update()
    {
        switch (status)
        {
        case RaceStatus.Ready:
            UpdateCountDown();
            break;
        case RaceStatus.Racing:
            UpdateStandings();
            if (IsNormal)
            {
                RaceGhostManager.RecordFrame(this);
            }
            else
            {
                RaceGhostManager.PlayFrame(this);
            }
            break;
        }
    }

    /// <summary>
    /// After the flyover: 3, 2, 1 a second each, then go.
    /// </summary>
    private void UpdateCountDown()
    {
        if (countdownTime < 0f)
        {
            if (carCamera.enabled)
            {
                countdownTime = 0f;
                ShowCount(3);
            }
            return;
        }
        countdownTime += Time.deltaTime;
        int n = 3 - (int)countdownTime;
        if (n != countdown)
        {
            if (n > 0)
            {
                ShowCount(n);
            }
            else
            {
                Go();
            }
        }
    }

    private void ShowCount(int n)
    {
        countdown = n;
        raceUI.ShowCountDown(n);
        raceUI.ShowCountTime(3 - n);
    }

    private void Go()
    {
        status = RaceStatus.Racing;
        started = true;
        foreach (WMCar car in cars)
        {
            car.enabled = true;
        }
        raceUI.ShowCountTime(3);
        raceUI.ShowRacingWindow(true);
        raceUI.ShowHelp();
        strategy.Reset();
        RaceGhostManager.Begin(this);
    }

    /// <summary>
    /// Sorts the cars by how far they raced (finished cars by time, cars out of the race last).
    /// </summary>
    private void UpdateStandings()
    {
        int heroStanding = racer.standing;
        for (int i = 1; i < cars.Length; i++)
        {
            for (int j = i; j > 0 && Ahead(cars[j], cars[j - 1]); j--)
            {
                WMCar car = cars[j];
                cars[j] = cars[j - 1];
                cars[j - 1] = car;
            }
        }
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].UpdateStanding(i);
        }
        if (!started)
        {
            return;
        }
        if (racer.standing < heroStanding)
        {
            OnHeroEvent(StrategyManager.HeroEvent.Overtake);
        }
        else if (racer.standing > heroStanding)
        {
            OnHeroEvent(StrategyManager.HeroEvent.Behind);
        }
    }

    private bool Ahead(WMCar a, WMCar b)
    {
        bool outA = IsOut(a);
        bool outB = IsOut(b);
        if (outA != outB)
        {
            return outB;
        }
        return b.Behind(a);
    }

    /// <summary>
    /// Out of the race: a disabled car, or the player's car kicked out (it drives on by itself).
    /// </summary>
    private bool IsOut(WMCar car)
    {
        return started && (!car.enabled || car == racer && finishedStatus == 2);
    }

    /// <summary>
    /// The race is over for the player (status 0 finished, 2 kicked out): every car stops racing,
    /// the player's car drives on by itself, the camera flies around, then the result opens.
    /// </summary>
    public void Finished(int status)
    {
        if (this.status == RaceStatus.Stoped || this.status == RaceStatus.StopAfterGamePB)
        {
            return;
        }
        finishedStatus = status;
        isFinish = true;
        this.status = IsNormal ? RaceStatus.Stoped : RaceStatus.StopAfterGamePB;
        ResumeTheTime();
        UpdateStandings();
        foreach (WMCar car in cars)
        {
            car.OnRaceStoped();
        }
        raceUI.label10sCountDown.Hide();
        raceUI.HideRacingWindow();
        if (IsNormal)
        {
            carCamera.StartFinishedCarObserver();
            RaceGhostManager.End(this);
            Invoke("ShowResult", RESULT_DELAY);
        }
    }

    private void ShowResult()
    {
        raceUI.ShowSettlementWindow();
    }

    /// <summary>
    /// The player's car finished a lap (laps done).
    /// </summary>
    public void NewLap(int lap)
    {
        raceUI.NewLap(lap);
    }

    /// <summary>
    /// Shows the number of the lap that begins, once a lap.
    /// </summary>
    public void LapFontShow(int lap)
    {
        if (lap > lapFontShown && lap <= levelConfig.circles)
        {
            lapFontShown = lap;
            raceUI.labelTip.text = lap + "/" + levelConfig.circles;
            raceUI.labelTip.gameObject.SetActive(true);
            CancelInvoke("HideLapFont");
            Invoke("HideLapFont", 2f);
        }
    }

    private void HideLapFont()
    {
        raceUI.labelTip.gameObject.SetActive(false);
    }

    public void NextCheckPoint()
    {
        raceUI.NextCheckPoint();
    }

    public void OnPassLap(WMCar car)
    {
        UpdateStandings();
    }

    public void OnHeroEvent(StrategyManager.HeroEvent evt)
    {
        raceUI.ShowShitMessage(evt);
        strategy.OnHeroEvent(evt);
    }

    public void EatNitro(GameObject nitro)
    {
        npm.Eat(nitro);
    }

    public bool IsSuspended()
    {
        return status == RaceStatus.Paused || status == RaceStatus.Resume;
    }

    /// <summary>
    /// Holds the race: the time stands still and the cars stop.
    /// </summary>
    public void Suspend()
    {
        if (IsSuspended())
        {
            return;
        }
        statusBeforePause = status;
        status = RaceStatus.Paused;
        StopTheTime();
        foreach (WMCar car in cars)
        {
            car.OnPauseGame();
        }
        raceUI.SuspendHelp();
    }

    /// <summary>
    /// The race goes on after the resume countdown.
    /// </summary>
    public void Resume()
    {
        status = RaceStatus.Resume;
        sound.PlayResumeSound();
        raceUI.resumeCountdown.Play(delegate
        {
            Continue();
            raceUI.ShowRacingWindow(false);
        });
    }

    public void Continue()
    {
        if (!IsSuspended())
        {
            return;
        }
        status = statusBeforePause;
        // A tutorial lesson still holds the race until it is passed.
        if (raceUI.gameButton.mode != btnMode.modePause)
        {
            ResumeTheTime();
        }
        foreach (WMCar car in cars)
        {
            car.OnResumeGame();
        }
        raceUI.ContinueHelp();
    }

    /// <summary>
    /// The race starts again from the grid.
    /// </summary>
    public void Restart()
    {
        CancelInvoke();
        ResumeTheTime();
        isFinish = false;
        finishedStatus = 0;
        lapFontShown = 0;
        carCamera.StopCarObserver();
        foreach (WMCar car in cars)
        {
            car.OnResumeGame();
        }
        PlaceCars();
        if (racer is WMCar_Hero)
        {
            racer.stockNitro.Refresh(GameSettings.CountN2O);
        }
        raceUI.Reset();
        strategy.Reset();
        StartCountDown();
    }

    public void StopTheTime()
    {
        Time.timeScale = 0f;
    }

    public void ResumeTheTime()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// The driver's own view (GameSettings.DriveView 1, standard) or the third-person view from
    /// above (0, overlook).
    /// </summary>
    public void SetCameraView(bool ownerView, bool animate)
    {
        carCamera.SetView(!ownerView, animate);
    }

    public void SwitchCameraView()
    {
        if (carCamera.SwitchView())
        {
            GameSettings.DriveView = carCamera.IsThirdView ? 0 : 1;
        }
    }

    /// <summary>
    /// The player fired stock nitro: AI cars without a set stock get a shot.
    /// </summary>
    public void UpdateAIN2OCount()
    {
        foreach (WMCar car in cars)
        {
            WMCar_AI ai = car as WMCar_AI;
            if (ai != null)
            {
                ai.UpdateN2OCount();
            }
        }
    }

    private void OnDestroy()
    {
        Time.timeScale = 1f;
        if (instance == this)
        {
            instance = null;
        }
    }
}
