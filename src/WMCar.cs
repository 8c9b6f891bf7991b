/*
 * Runs one racing car on top of the WMH1 driving base: lap counting and finish, lap and total
 * timing, standings comparison, respawning after a long airborne time, skidmarks and smoke while
 * drifting, nitro boosts with their visual effects, pickups and follow links between cars. Setup
 * assigns the manager, autoDrive flag and engine data before it builds the visual objects, because
 * the skidmark, nitro, racer card and pickup setup all read them. Each frame the base calls
 * CalculateState, which advances timers and the three nitro props. Nitro power and nitro effects
 * are tracked as separate bit masks, so several boosts can overlap and each one is cleared on its
 * own.
 */
using System;
using UnityEngine;

public class WMCar : WMH1 {
	#region constant
	/// <summary>
	/// Seconds of flyTime after which CalculateState puts the car back on the road.
	/// </summary>
	private const float RESET_TIMER = 4f;
	public enum CarType
	{ 
		NONE = -1,
		AI_LOW = 0,
		AI_MID = 1,
		AI_HARD = 2,
	}

	protected const int NITRO_COUNT_MAX = 3;
	protected const string NAME_Collider = "Collider";
	protected const string NAME_Nitro1 = "Nitro1";
	protected const string NAME_Nitro2 = "Nitro2";
	protected const string NAME_Nitro3 = "Nitro3";
	protected const string NAME_LightF = "LightF";
	protected const string NAME_LightR = "LightR";
	protected const string NAME_Shadow = "Shadow";
	/// <summary>
	/// Shared by every car; not per instance.
	/// </summary>
	protected static Vector3 leftPosition = new Vector3(-1.2f, 0.5f, 1f);
	protected static Vector3 rightPosition = new Vector3(1.2f, 0.5f, 1f);
	/// <summary>
	/// Added to each rear light's local position when it is collected in OnSetupComponent.
	/// </summary>
	private static readonly Vector3 blackLightsPositionAdjust = new Vector3(0f, 0.1f, -0.15f);
	private const string NAME_WheelReal = "W_";

	public Transform viewPoint;
	#endregion

	#region property
	public bool IsBlackLightOn;
	public bool RaceFinished { get { return isRaceFinished; } }
	/// <summary>
	/// Distance covered along the race way; Behind compares cars by this while neither has
	/// finished.
	/// </summary>
	public float PassDistance { get { return wayKnow.passDistance; } }
	public int LapDistance { get { return (int)wayKnow.lapDistance; } }
	#endregion

	#region field
	[HideInInspector]
	public SoundController sound;
	[HideInInspector]
	public Skidmarks skidmarks;
	[HideInInspector]
	public ParticleEmitter skidSmoke;

	[HideInInspector]
	public Transform[] nitroTransforms = new Transform[NITRO_COUNT_MAX];
	[HideInInspector]
	public NitroFire[] scriptNitroFile;
	[HideInInspector]
	public GameObject[] nitroEmitters = new GameObject[NITRO_COUNT_MAX];
	[HideInInspector]
	public GameObject[] tireEmitters = new GameObject[NITRO_COUNT_MAX];
	//black nitro lights
	protected GameObject[] blackLights = new GameObject[6];
	[HideInInspector]
	public Material[] nitroMaterials;
	private int blackLightsCount;
	protected Transform shadowTransform;
	public CarType carType = CarType.NONE;

	/// <summary>
	/// Seconds gathered per wheel since its last skidmark, indexed by the wheel count passed to
	/// OnWheelGrounded.
	/// </summary>
	protected float[] skidmarkTime = new float[4];
	public int carId;
	public RaceRegister register;
	protected RaceManager raceMgr;

	protected bool isRaceFinished;
	public int currentLap;
	public float totalTime;
	/// <summary>
	/// One time per lap, indexed by currentLap; Reset clears all three entries.
	/// </summary>
	public float[] timeRecords = new float[3];
	public int standing;
	[HideInInspector]
	public Transform mapIndicator;
	[HideInInspector]
	public Prop_Nitro stockNitro;
	[HideInInspector]
	public Prop_Nitro tempNitro;
	[HideInInspector]
	public Prop_NitroDrift driftNitro;

	[HideInInspector]
	public int carGid;
	[HideInInspector]
	public int carPaint;
	[HideInInspector]
	public string playerName;

	//black track
	private int blackTrailCount;
	private GameObject[] blackTrail = new GameObject[6];
	private TrailRenderer[] blackTrailRenderer = new TrailRenderer[6];

	private Transform racerCard;
	private MeshFilter positionMat;

	private GameObject ringsEmiiter;

	private FollowMode followMode = FollowMode.NONE;
	private WMCar followCar;
	public enum FollowMode
	{
		NONE,
		BEHIND,
		FRONT
	}

	/// <summary>
	/// Bit mask of nitro IDs currently adding speed; IDs are combined with | and removed with &amp;
	/// ~.
	/// </summary>
	private int currentPowerNitros;
	/// <summary>
	/// Bit mask of nitro IDs currently showing flame effects, kept apart from the power mask.
	/// </summary>
	public int currentEffectNitros;

    public VehicleInfo vehicleInfo;
    public bool canEndProp;
	#endregion

	#region method
	/// <summary>
	/// Called by the way awareness when a lap changes. A lap number that reaches the configured
	/// circle count ends the race; any lower lap becomes currentLap, so currentLap stays below the
	/// circle count. It does nothing once the car has finished.
	/// </summary>
	private void OnLapChanged(int lap) {
        if (!this.isRaceFinished)
        {
			if (lap >= RaceManager.levelConfig.circles)
			{
				this.isRaceFinished = true;
				// The finish sound plays once and the flag is then cleared, so later cars that
				// finish do not play it again.
				if (PlayerPrefs.GetInt("CanShowAudio", 0) == 1)
				{
					AudioManager.instance.PlayTheFinish();
					PlayerPrefs.SetInt("CanShowAudio", 0);
				}
				OnNewLap(true);
                // Outside normal mode the finished car and its map marker are hidden while the
                // race is still going.
                if (!RaceManager.IsNormal&&!RaceManager.isFinish)
				{
					gameObject.SetActive(false);
					mapIndicator.gameObject.SetActive(false);
				}
			}
			else 
			{
				this.currentLap = lap;
				this.OnNewLap(false);
			}
        }
    }
    protected virtual void OnNewLap(bool finished) {
        this.raceMgr.OnPassLap(this); 
    }
	public virtual void OnKickout() {
		// Only AI cars leave the track: they are disabled, dropped 100 units and taken off
		// gravity; Restart turns gravity back on.
		if (this.autoDrive) {
			this.enabled = false;
			this.carTransform.position += new Vector3(0, -100f, 0);
			this.carRigidbody.useGravity = false;
			this.CoolDown();
		}
		mapIndicator.gameObject.SetActive(false);
    }
    public virtual void OnRaceStoped() {
        this.register.UpdateResult(this);
        this.isRaceFinished = true;
    }
    protected override void CalculateState() {
        base.CalculateState();

		// After more than four seconds airborne the fly timer is cleared and the car respawns;
		// that frame skips timing and nitro updates.
		if (this.flyTime > RESET_TIMER) {
			this.flyTime = 0f;
			this.RepositionCar();
		} else {
			float deltaTime = Time.deltaTime;

			if (!this.isRaceFinished)
			{
				// The lap and total times only grow before the finish, so results stop at the
				// finish time.
				this.timeRecords[this.currentLap] += deltaTime;
				this.totalTime += deltaTime;
			}
			this.stockNitro.UpdateStatus(deltaTime);
			this.tempNitro.UpdateStatus(deltaTime);
			if (this.driftNitro != null)
			{
				this.driftNitro.UpdateStatus(deltaTime);
			}
			// Turns the racer card toward the active camera every frame.
			if (this.racerCard != null) {
				racerCard.LookAt(RaceGhostManager.envCameraManager.GetCurrentCamera().transform);
			}
		}
    }

	private void RepositionCar() {
		this.CoolDown();
		var checkpoint = this.wayKnow.current.StartPoint;
		// racingReverse flips the facing when the track is run backwards.
		this.carTransform.rotation = Quaternion.LookRotation(checkpoint.forward * this.wayKnow.raceWay.racingReverse);
		// Places the car half a road width to the left of the current segment's start point.
		this.carTransform.position = checkpoint.position - checkpoint.right * this.wayKnow.raceWay.RoadWidth * 0.5f;
	}

	/// <summary>
	/// The order matters: autoDrive, raceMgr and the register must be set before
	/// CreateVisualObjects, because nitro props, racer card and skidmarks read them. Player cars
	/// get sound and AI cars get the auto driver.
	/// </summary>
	public virtual void Setup(int id, VehicleInfo info, RaceManager raceMgr, bool autoDrive) { 
        this.vehicleInfo = info;
		this.carId = id;
		this.carPaint = info.paintInfo.Id;
		this.carGid = info.carInfo.GID;
		this.playerName = info.namePlayer;
        info.engineData.AdjustSpeedByGlobalRatio(autoDrive);
        this.SetEngineData(info.engineData);
		this.autoDrive = autoDrive;
		this.raceMgr = raceMgr;

		this.register = new RaceRegister(info, 0);

		this.CreateVisualObjects();

		if (!autoDrive) {
			this.SetupSound();
		} else {
			this.SetDriver(RaceConst.DriverMode.AutoMode, null);
		}

		this.wayKnow.SetLapChangedCallback(new WMRaceWayAwareness.LapChangedDelegate(this.OnLapChanged));
		if (autoDrive) {
			SetTrailRenderer();
		}
    }

	protected void SetTrailRenderer(){
		for(int i = 0;i < blackTrailCount;i ++){
			if(blackTrail[i] != null){
			}
		}
	}

	protected void TurnOnBlackTrail(bool on){
		// Player cars in normal mode never get trails in OnSetupComponent, so they return here
		// too.
		if (autoDrive==false&&RaceManager.IsNormal == true) {
			return;
        }
        for (int i = 0;i < blackTrailCount;i ++){
			if(blackTrailRenderer[i] != null){
				blackTrailRenderer[i].enabled = on;
			}
		}
	}

	protected override void OnDriftStart(){
		base.OnDriftStart();
		TurnOnBlackTrail(true);
	}

	protected override void OnDriftStop(){
		base.OnDriftStop();
		TurnOnBlackTrail(false);
	}

	public void SetDriver(RaceConst.DriverMode mode, PE_IUserInput userInput) {
		switch (mode) {
			case RaceConst.DriverMode.ScreenMode: {
				// Screen and sensor drivers are kept when the current driver already has that
				// type; the default branch always builds a new auto driver.
				if (this.carDriver == null || !(this.carDriver is DriverScreen)) {
					this.carDriver = new DriverScreen(this, this.wayKnow, userInput);
				}
				break;
			}
			case RaceConst.DriverMode.SensorMode: {
				if (this.carDriver == null || !(this.carDriver is DriverSensor)) {
					this.carDriver = new DriverSensor(this, this.wayKnow, userInput);
				}
				break;
			}
			default: {
				this.carDriver = new DriverAuto(this, this.wayKnow, userInput);
				break;
			}
		}
	}
    
    /// <summary>
    /// Puts gravity back after OnKickout, clears race state through Reset, then places the car.
    /// </summary>
    public virtual void Restart(Vector3 position, Quaternion rotation) {
		this.carRigidbody.useGravity = true;
        this.Reset();
		this.carTransform.position = position;
		this.carTransform.rotation = rotation;

		if (mapIndicator != null)
			mapIndicator.gameObject.SetActive(true);
    }

	/// <summary>
	/// Calls only the base reset, leaving laps, times, standing and nitro props as they are.
	/// </summary>
	public void _Reset() {
		base.Reset();
	}

    public override void Reset() {
		base.Reset();
		if (this.carDriver != null) {
			this.carDriver.Reset();
		}
		this.isRaceFinished = false;
		this.currentLap = 0;
		this.standing = 0;
        this.totalTime = 0f;
        for (int i = 0; i < NITRO_COUNT_MAX; i++)
        { 
            this.timeRecords[i] = 0f;
        }
		if (racerCard != null)
			racerCard.localEulerAngles = Vector3.zero;

		if (mapIndicator != null)
			mapIndicator.gameObject.SetActive(true);

        if (this.register != null) {
            this.register.Reset();
        }
        // stockNitro and tempNitro are created together in CreateNitroProp, so one null check
        // covers both.
        if(this.stockNitro != null) {
			this.stockNitro.Reset();
			this.tempNitro.Reset();
        }
		if (this.driftNitro != null)
		{
			this.driftNitro.Reset();
		}
    }

    /// <summary>
    /// Sorts named child parts while the car is built. Front lights and parts whose names start
    /// with W_ are removed, rear lights are hidden and kept as nitro lights, and anything unmatched
    /// goes to the base class.
    /// </summary>
    protected override void OnSetupComponent(Transform comp) {
		string name = comp.name;
		if (name.Equals(NAME_Nitro1)) {
			this.nitroTransforms[0] = comp;
		} else if (name.Equals(NAME_Nitro2)) {
			this.nitroTransforms[1] = comp;
		} else if (name.Equals(NAME_Nitro3)) {
			this.nitroTransforms[2] = comp;
		} else if (name.Equals(NAME_Shadow)) { 
			this.shadowTransform = comp;
		} else if (name.StartsWith(NAME_LightF)) {
			UnityEngine.Object.DestroyImmediate(comp.gameObject);
		} else if (name.StartsWith(NAME_LightR)) {
			blackLights[blackLightsCount++] = comp.gameObject;
			comp.gameObject.SetActive(false);
			comp.localPosition += blackLightsPositionAdjust;

			//black track
			if(autoDrive == false && RaceManager.IsNormal == true)
				return;
			// A new empty object copies the rear light's parent and local transform, so the trail
			// starts at the light.
			blackTrail[blackTrailCount] = new GameObject();
			blackTrail[blackTrailCount].transform.parent = comp.gameObject.transform.parent;
			blackTrail[blackTrailCount].transform.localPosition = comp.gameObject.transform.localPosition;
            blackTrail[blackTrailCount].transform.localScale = comp.gameObject.transform.localScale;                                                         
            blackTrail[blackTrailCount].transform.localEulerAngles = comp.gameObject.transform.localEulerAngles;
            blackTrailCount++;
		}
        else if (name.StartsWith(NAME_WheelReal))
        {
            UnityEngine.Object.Destroy(comp.gameObject);
        }
		else {
			base.OnSetupComponent(comp);
		}
    }

	public void SetupSound() {
        if (raceMgr.sound != null) {
			this.raceMgr.sound.Setup(this.raceMgr.Resource, this);
            this.sound = this.raceMgr.sound;
        }
    }

	protected void SetupRacerCard(bool autoDrive) {
       // Builds a card only when the car's autoDrive matches the argument; CreateVisualObjects
       // passes true, so only AI cars get one there.
       if(this.autoDrive.Equals(autoDrive)){
			var racer = Instantiate(raceMgr.racerCard) as GameObject;
			racerCard = racer.transform;
			racerCard.parent = this.carBody.parent;
			racerCard.localPosition = Vector3.up * 2f;
			racerCard.localScale = Vector3.one * 0.9f;
			racerCard.localEulerAngles = Vector3.zero;
			
			positionMat = racer.GetComponent<MeshFilter>();
		    UILabel nameLabel = racerCard.GetChild(0).gameObject.GetComponent<UILabel>();
			// In normal mode, or after the game, an AI card gets no name; in any other case the
			// card shows the player name.
			if(RaceManager.IsNormal || (!RaceManager.IsNormal && RaceManager.AfterGame))
			{
				if(autoDrive)
				{
					
				}
				else
				{
      				nameLabel.text = register.vehicle.namePlayer;
				}
			}
			else
			{
				nameLabel.text = register.vehicle.namePlayer;
			}
		}
	}

	public void UpdateStanding(int position) {
        this.standing = position;
        if (this.positionMat != null) {
			// The position number picks the mesh from raceMgr.meshPositions, so it must be a valid
			// index into that array.
			this.positionMat.mesh = raceMgr.meshPositions[position];
        }
    }

	protected virtual void CreateVisualObjects() {
		this.SetupSkidmarks();
		this.SetupNitro();
		this.SetupRacerCard(true);
		this.SetupEatNitro();
    }

	/**
	 * This determins if this is behind the other or not. If this should be behind other racer,
	 * it will return true. Otherwise, return false.
	 */
	public bool Behind(WMCar other) {
		// Order rule: any finished car is ahead of any unfinished one; between finished cars the
		// larger total time is behind; between unfinished cars the shorter pass distance is
		// behind. Equal values return false both ways.
		if (this.isRaceFinished) {
			if (other.isRaceFinished) {
				return this.totalTime > other.totalTime;
			} else {
				return false;
			}
		} else {
			if (other.isRaceFinished) {
				return true;
			} else {
				return this.wayKnow.passDistance < other.wayKnow.passDistance;
			}
		}
	}

	#region Skidmarks

	protected void SetupSkidmarks() {
		// Cars share one skidmarks object; the first car creates it and later cars find it by its
		// clone name.
		GameObject skidmarksObj = GameObject.Find("Skidmarks(Clone)");
		if (skidmarksObj == null) {
			skidmarksObj = Instantiate(raceMgr.hSkidMarks) as GameObject;
		}
		this.skidmarks = skidmarksObj.GetComponent<Skidmarks>();
		this.skidSmoke = skidmarksObj.GetComponentInChildren<ParticleEmitter>();
	}
    
    /// <summary>
    /// Runs for each grounded wheel. Without skidmarks, drift or ground contact it breaks the mark
    /// chain and stops the skid sound. Otherwise it adds at most one mark every 0.02 seconds per
    /// wheel, linking each mark to the last one.
    /// </summary>
    protected override void OnWheelGrounded(WMB1.Wheel w, int wheelCount, ref WheelHit wh) {
		if (this.skidmarks == null || !this.driftState || !this.isGrounded) {
			w.lastSkidmark = -1;
			if (this.sound != null) {
				this.sound.PlaySkid(false, 0f);
			}
			return;
		}

		// While the wheel's gathered time is below 0.02 s and a chain exists, time is only
		// gathered; the first mark of a chain is never delayed.
		if (skidmarkTime[wheelCount] < 0.02 && w.lastSkidmark != -1) {
			this.skidmarkTime[wheelCount] += Time.deltaTime;
			return;
		}
		// Half the gathered time, or half a frame for the first mark, is used to push the mark
		// ahead along the car velocity.
		float lifeTime = skidmarkTime[wheelCount] != 0 ? skidmarkTime[wheelCount] : Time.deltaTime;
		lifeTime *= 0.5f;
		this.skidmarkTime[wheelCount] = 0f;

		float driftAngle = this.bodyTransform.localEulerAngles.y;
		// Folds the body yaw into 0 to 180, so 350 degrees counts as 10.
		if (driftAngle > 180f)
			driftAngle = 360f - driftAngle;
		Vector3 particleParentVelocity = (base.transform.TransformDirection(this.skidSmoke.localVelocity) + this.skidSmoke.worldVelocity);

        // For the player car within a chain, smoke is spread between the last emit position and
        // the wheel. With a rate of 50, last time 1.00 and now 1.03, emitFrom is 50, emitTo 51.5
        // and emitCount 2, so three particles land at path ratios 0, about 0.67 and 1 (InverseLerp
        // clamps the last).
        if ((this.autoDrive==false) && (w.lastSkidmark != -1))
        {
            float emissionRate = UnityEngine.Random.Range(this.skidSmoke.minEmission, this.skidSmoke.maxEmission);
            float emitFrom = w.lastEmitTime * emissionRate;
            float emitTo = Time.time * emissionRate;
            int emitCount = Mathf.CeilToInt(emitTo) - Mathf.CeilToInt(emitFrom);
            int firstEmit = Mathf.CeilToInt(emitFrom);
            for (int j = 0; j <= emitCount; j++)
            {
                float pathRatio = Mathf.InverseLerp(emitFrom, emitTo, firstEmit + j);
                // Size is scaled by drift angle × 0.1 clamped to 0.8–1, so 5 degrees gives 0.8 and
                // 12 degrees gives 1.
                skidSmoke.Emit(Vector3.Lerp(w.lastEmitPosition, w.steerColumn.position, pathRatio) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), particleParentVelocity + (w.wheelVelo * 0.05f), UnityEngine.Random.Range(this.skidSmoke.minSize, this.skidSmoke.maxSize) * UnityEngine.Mathf.Clamp(driftAngle * 0.1f, 0.8f, 1f), UnityEngine.Random.Range(this.skidSmoke.minEnergy, this.skidSmoke.maxEnergy), UnityEngine.Color.white);
            }
        }
        else
        {
            this.skidSmoke.Emit(w.steerColumn.position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), particleParentVelocity + (w.wheelVelo * 0.05f), UnityEngine.Random.Range(this.skidSmoke.minSize, this.skidSmoke.maxSize) * UnityEngine.Mathf.Clamp(driftAngle * 0.1f, 0.8f, 1f), UnityEngine.Random.Range(this.skidSmoke.minEnergy, this.skidSmoke.maxEnergy), UnityEngine.Color.white);
        }


			w.lastEmitPosition = wh.point;
			w.lastEmitTime = Time.time;
			w.lastSkidmark = this.skidmarks.AddSkidMark(wh.point + base.rigidbody.velocity * lifeTime, wh.normal, driftAngle * 0.1f, w.lastSkidmark);
        if (this.sound != null) {
			// Skid volume reaches full at 10 degrees of drift.
			this.sound.PlaySkid(true, Mathf.Clamp01(driftAngle * 0.1f));
		}
    }
	#endregion

	#region Nitro

	protected virtual void CreateNitroProp() {
		if (!this.autoDrive)
		{
			// The player gets a stock nitro and a drift nitro; AI cars get an AI stock nitro whose
			// cool time comes from the ad controller, and no drift nitro.
			this.stockNitro = new Prop_Nitro(this, 10, 5f, 5f, 5f, 2);
		}
		else
		{
			this.stockNitro = new Prop_NitroAI(this, 10, 15f, 5f, AdController.instance.aiN20Info.coolTime + 2f, 2);
		}
		this.tempNitro = new Prop_Nitro(this, 0, 3f, 0f, 0f, 1);
		if (!this.autoDrive)
		{
			this.driftNitro = new Prop_NitroDrift(this, 1, AdController.instance.n20Time,0f, 0f, 4);
		}
		else
		{
			this.driftNitro = null;
		}
	}

	/// <summary>
	/// For each nitro slot that was found, the exhaust is turned 180 degrees and given a flame
	/// emitter whose first child holds the NitroFire script. Player cars also get a tire particle
	/// taken from wheel 2, and AI flames are shortened and given a longer alpha time. The nitro
	/// props are created last.
	/// </summary>
	protected void SetupNitro() {
        int nitroCount = nitroTransforms.Length;
		this.scriptNitroFile = new NitroFire[nitroCount];
		for (int i = 0; i < nitroCount; i++) {
			if (nitroTransforms[i] != null) {
				this.nitroTransforms[i].localEulerAngles = new Vector3(0f, 180f, 0f);
				var emitter = Instantiate(raceMgr.nitroParticle, nitroTransforms[i].position, nitroTransforms[i].rotation) as GameObject;
				emitter.transform.parent = nitroTransforms[i];
				emitter.transform.localPosition = Vector3.zero;
				
				this.nitroEmitters[i] = emitter;
				Transform fireTransform = emitter.transform.GetChild(0);
				this.scriptNitroFile[i] = fireTransform.gameObject.GetComponent<NitroFire>();
				
				if (!autoDrive) {
					Transform steerColunm = this.wheels[2].steerColumn;
					emitter = Instantiate(this.raceMgr.tireParticle, steerColunm.position, Quaternion.Inverse(steerColunm.rotation)) as GameObject;
					emitter.transform.parent = this.nitroTransforms[i];
					emitter.transform.localPosition = Vector3.zero;
					emitter.transform.localEulerAngles = Vector3.zero;
					this.tireEmitters[i] = emitter;
				} else {
					this.scriptNitroFile[i].alphaTime = 6f;
					Vector3 localScale = fireTransform.localScale;
					localScale.z = 0.3f;
					fireTransform.localScale = localScale;
				}
			}
		}

		this.CreateNitroProp();
    }

	private void SetPowerNitro(int nitroID) {
		this.currentPowerNitros |= nitroID;
	}

	private void ClearPowerNitro(int nitroID) {
		this.currentPowerNitros &= ~nitroID;
	}

	public bool IsPowerNtroActived(int nitroID) {
		return (this.currentPowerNitros & nitroID) > 0;
	}

	/// <summary>
	/// An ID already set is ignored, except IDs 2 and 4, which always apply again so their power is
	/// recalculated.
	/// </summary>
	public void PowerNitro(int nitroID) {
		if (!this.IsPowerNtroActived(nitroID) || nitroID == 4 || nitroID == 2) {
			this.carNitro = true;
			this.SetPowerNitro(nitroID);
			// ID 2 on an AI car uses the AI formula; every other case uses UpdateNitroPower.
			if (nitroID == 2 && this.IsAutoDriver)
			{
				this.UpdateAINitroPower();
			}
			else
			{
				this.UpdateNitroPower();
			}
		}
	}

	private void UpdateAINitroPower()
	{
		if (this.IsAutoDriver)
		{
			float addSpeedKM = 0f;
			float addMaxSpeed = AdController.instance.aiN20Info.addMaxSpeed;
			// The boost is the smaller of addMaxSpeed and the gap between the player car's max
			// speed plus addSpeed and this AI's max speed. With 200 + 20 − 210 = 10 and
			// addMaxSpeed 15, the boost is 10.
			float speedGap = CarInfoManager.GetCurrentCarInfo().CurrentMaxSpeed + AdController.instance.aiN20Info.addSpeed - this.vehicleInfo.aiInfo.MaxSpeed;
			if (addMaxSpeed > speedGap)
			{
				addSpeedKM = speedGap;
			}
			else
			{
				addSpeedKM = addMaxSpeed;
			}
			// Divides by the global speed ratio and multiplies by 1/3.6; the acceleration adds the
			// whole boost over three units.
			float addSpeedMS = addSpeedKM / RaceConst.GLOBAL_SPEED_RATIO_DIV * 0.2777778f;
			this.topSpeedMSLimited = this.topSpeedMS + addSpeedMS;
			this.nitroAccel = addSpeedMS / 3f;
		}
	}

	private void UpdateNitroPower() {
		// IDs 2 and 4 use the archive N2O addon (10 for AI), replaced by the drift nitro's level 1
		// or 2 values when one is active; any other ID uses a fixed 20. With a divisor of 2, 20
		// adds 10 × 0.2777778 ≈ 2.78 to the top speed and gives a nitro acceleration of about
		// 1.39.
		if (this.IsPowerNtroActived(2) || this.IsPowerNtroActived(4)) {
			float addSpeedKM = (!this.IsAutoDriver) ? ArchiveInfoManager.GetCurrentArchivement().N2OAddon : 10f;
			float addAccel = 0f;
			if (this.driftNitro != null)
			{
				if (this.driftNitro.curActiveId == 1)
				{
					addSpeedKM = AdController.instance.n20AddSpeed_1;
					addAccel = AdController.instance.n20AddAcc_1;
				}
				else if (this.driftNitro.curActiveId == 2)
				{
					addSpeedKM = AdController.instance.n20AddSpeed_2;
					addAccel = AdController.instance.n20AddAcc_2;
				}
			}
			float addSpeedMS = addSpeedKM / RaceConst.GLOBAL_SPEED_RATIO_DIV * 0.2777778f;
			this.topSpeedMSLimited = this.topSpeedMS + addSpeedMS;
			this.nitroAccel = addSpeedMS / 3f + addAccel;
		}
		else {
			float addSpeedMS = 20f / RaceConst.GLOBAL_SPEED_RATIO_DIV * 0.2777778f;
			this.topSpeedMSLimited = this.topSpeedMS + addSpeedMS;
			this.nitroAccel = addSpeedMS / 2f;
		}
	}

	public void PowerOffNitro(int nitroID) {
		if (this.IsPowerNtroActived(nitroID)) {
			this.ClearPowerNitro(nitroID);
			// When other boosts remain, the power is recalculated from both formulas;
			// UpdateAINitroPower only acts for AI cars.
			if (this.currentPowerNitros > 0) {
				this.UpdateNitroPower();
				this.UpdateAINitroPower();
				return;
			} else {
				this.carNitro = false;
			}
		}
	}

	private void SetEffectNitro(int nitroID) {
		this.currentEffectNitros |= nitroID;
	}

	private void ClearEffectNitro(int nitroID) {
		this.currentEffectNitros &= ~nitroID;
	}

	protected void ShowNitroEffect(bool fire) {
        if (this.nitroEmitters != null) {
			for (int i = 0; i < nitroEmitters.Length; i++) {
				if (nitroEmitters[i] != null) {
					this.nitroEmitters[i].SetActive(fire);
					if (fire) {
						// Cars without drift nitro pass the effect bit mask to the flame script;
						// cars with one pass the drift nitro's active level.
						if (this.driftNitro == null) {
							this.scriptNitroFile[i].SetCurrentActiveNitros(currentEffectNitros, autoDrive);
						} else {
							this.scriptNitroFile[i].SetCurrentActiveNitros(driftNitro.curActiveId, autoDrive);
						}
					}
				}
			}
        }
    }

	public virtual void FireNitro(int nitroID) { 
		this.SetEffectNitro(nitroID);
		this.ShowNitroEffect(true);
		this.OnFireNitro(nitroID, true);
	}

	public virtual void StopNitro(int nitroID) {
		this.ClearEffectNitro(nitroID);
		// The flames stay on while any effect bit is still set, or while ID 2 stops and the drift
		// nitro can still fire.
		this.ShowNitroEffect(currentEffectNitros > 0 || (driftNitro!=null&&nitroID==2&&driftNitro.CouldFire()));
		this.OnFireNitro(nitroID, false);
	}

    protected void TireFireStart() {
		if (!QualityManager.IsFastest()) {
			for (int i = 0; i < tireEmitters.Length; i++) {
				if (tireEmitters[i] != null) {
					this.tireEmitters[i].SetActive(true);
				}
			}
		}
    }

    protected void TireFireStop() {
		if (!QualityManager.IsFastest()) {
			for (int i = 0; i < tireEmitters.Length; i++) {
				if (tireEmitters[i] != null) {
					this.tireEmitters[i].SetActive(false);
				}
			}
            // The camera is told the nitro stopped only when quality is not set to fastest.
            raceMgr.carCamera.OnHeroNitroFired(false);
        }
    }

	protected virtual void OnFireNitro(int id, bool fired) {
		
    }

    #endregion

	#region Nitro black

    public void TurnOnBlackLights(bool on) {
		this.IsBlackLightOn = on;
		for (int i = 0; i < blackLightsCount; i++) {
			if (blackLights[i] != null) {
				this.blackLights[i].SetActive(on);
			}
		}
	}

	#endregion

	public void DestroyRacerCard() {
		this.wayKnow.enabled = false;
		this.racerCard.gameObject.SetActive(false);
	}

	public void HideRaceCard(bool hide) {
		if(racerCard != null)
			this.racerCard.gameObject.SetActive(!hide);
	}
	
	private void OnTriggerEnter(Collider other) {
		// Pickups and checkpoints are ignored after the finish.
		if (!this.isRaceFinished) {
			switch (other.gameObject.layer) {
				case NitroPointManager.LAYER_NITRO: {
					if (this.sound != null) { 
						sound.PlayToolSound(SoundController.SoundType.AUDIO_EATN2O);
					}
					this.PlayNitroEatParticle(other.transform);
					raceMgr.EatNitro(other.gameObject);
					// A pickup refills the temporary nitro and, for player cars, moves the drift
					// nitro forward.
					tempNitro.Refresh(1);
					if (this.driftNitro != null)
					{
						this.driftNitro.AddProgress();
					}
					break;
				}
				case 13: {
					// Layer 13 moves the race manager to the next checkpoint, for the player car
					// only.
					if(!autoDrive)
						this.raceMgr.NextCheckPoint();
					break;
				}
			}
		}
	}

	protected void SetupEatNitro() {
		this.ringsEmiiter = Instantiate(this.raceMgr.particleEatNitro) as GameObject;
		this.ringsEmiiter.transform.parent = bodyTransform;
		this.ringsEmiiter.SetActive(false);
	}

	public void PlayNitroEatParticle(Transform t) {
		if (this.ringsEmiiter != null) {
			Vector3 adjustPosition = t.position;
			// Raises the ring effect 0.7 above the pickup and hides it after half a second; Invoke
			// finds StopNitroEatParticle by its name, so renaming that method stops the hiding.
			adjustPosition.y += 0.7f;
			this.ringsEmiiter.transform.position = adjustPosition;
			this.ringsEmiiter.SetActive(true);
			Invoke("StopNitroEatParticle", 0.5f);
		}
	}

	public void StopNitroEatParticle() {
		if (this.ringsEmiiter != null) {
			this.ringsEmiiter.SetActive(false);
		}
	}

	/// <summary>
	/// Links this car behind another. The old target is first told it is no longer followed, and
	/// the new target is told it is followed, which sets its mode to FRONT and points its followCar
	/// back here.
	/// </summary>
	public void FollowCar(WMCar other) {
		if (other != this.followCar) {
			if (this.followCar != null) {
				this.followCar.OnBeFollowed(null);
			}
			this.followCar = other;
			if (other != null) {
				OnFollowChanged(FollowMode.BEHIND);
				other.OnBeFollowed(this);
			} else {
				OnFollowChanged(FollowMode.NONE);
			}
		}
	}

	protected virtual void OnFollowChanged(FollowMode mode) {
		followMode = mode;
	}

	protected virtual void OnBeFollowed(WMCar other) {
		followCar = other;
		if (other != null) {
			followMode = FollowMode.FRONT;
		} else {
			followMode = FollowMode.NONE;
		}
	}

	public virtual void HitCar(WMCar other) {

	}

	public virtual void BlockCar(WMCar other) {

	}

	public virtual void AutoN2O() {
    }

	protected override void RotateTireGraphic(Transform tireGraphic, Vector3 relativeVelocity) {
        // The tire spins forward up to 0.8 of top speed, for example 45 degrees per call at 0.4;
        // above that it turns backwards by factor × 90 + 60, for example 141 degrees at 0.9.
        float carSpeedFactor = this.carSpeedKM/this.topSpeed;
        if (carSpeedFactor <= 0.8f)
        {
            tireGraphic.Rotate(carSpeedFactor * 90f / 0.8f, 0f, 0f);
        }
        else
        {
            tireGraphic.Rotate(-carSpeedFactor * 90f-60f, 0f, 0f);
        }
    }

    protected override void SteerTireGraphic(Transform steerColumn, float degree) {
        // Only the yaw of the steer column is replaced; pitch and roll are kept.
        Vector3 localEulerAngles = steerColumn.localEulerAngles;
		localEulerAngles.y = degree;
		steerColumn.localEulerAngles = localEulerAngles;
    }
	#endregion
}
