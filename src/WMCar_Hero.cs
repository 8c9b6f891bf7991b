/*
 * Runs the player's own car on top of WMCar. Setup adds crash fire, a view point, a shadow, a
 * near-finish distance and a nitro stock from GameSettings. CalculateState handles the landing
 * sound, lowers the music near the finish and feeds distance driven while drifting into the drift
 * nitro. Collisions rotate this car, and other cars on car contacts, then play fire and sounds and
 * report hero events to raceMgr. Drift, nitro and follow changes are reported as well. When the
 * race stops, the current driver is saved and auto mode takes over, and Reset puts the saved
 * driver back.
 */
using UnityEngine;

public class WMCar_Hero : WMCar
{
	/// <summary>
	/// Driver held while OnRaceStoped switches to auto mode. Reset restores it.
	/// </summary>
	private AbstractDriver savedDriver;

	private GameObject crashEmitter;

	private GameObject crashEmitterLight;

	private ParticleEmitter[] crashParticleEmitters;

	private Transform shadowProjectorTransform;

	/// <summary>
	/// flyTime from the previous frame. A landing after more than 1 s in the air plays the heavy
	/// crash sound.
	/// </summary>
	private float savedFlyTime;

	private float throttleTime;

	/// <summary>
	/// Lap distance 200 short of the road length. Passing it lowers the music volume once per race.
	/// </summary>
	private float nearFinishDistance;

	private bool isEnterSectionFinish;

	private float driftStartDistance;

	/// <summary>
	/// passDistance at the last drift-progress update, so each frame adds only the new distance.
	/// </summary>
	private float driftDistanceSetp;

	private float downhillTime;

	/// <summary>
	/// Roadside hits during the current drift. The perfect-drift sound needs it to be 0.
	/// </summary>
	private int crashRoadSideCountOnDrift;

	private float lastCrashRoadSideTime;

	protected float crashRoadSideTime;

	private bool canCollision = true;

	private bool IsCrashFireOn
	{
		get
		{
			return crashParticleEmitters[0].emit;
		}
		set
		{
			crashEmitterLight.SetActive(value);
			if (value && !crashEmitter.activeSelf)
			{
				crashEmitter.SetActive(true);
			}
			for (int i = 0; i < crashParticleEmitters.Length; i++)
			{
				crashParticleEmitters[i].emit = value;
			}
		}
	}

	public override void Setup(int id, VehicleInfo info, RaceManager raceMgr, bool autoDrive)
	{
		base.Setup(id, info, raceMgr, autoDrive);
		SetupCrashFire();
		viewPoint = new GameObject("ViewPoint").transform;
		viewPoint.parent = carBody.parent;
		viewPoint.localPosition = Vector3.zero;
		viewPoint.localEulerAngles = Vector3.zero;
		SetupShadow();
		nearFinishDistance = raceMgr.raceway.RoadLength - 200f;
		isEnterSectionFinish = false;
		// The player's nitro stock comes from GameSettings, not from the vehicle's AI settings.
		stockNitro.Refresh(GameSettings.CountN2O);
	}

	protected override void CalculateState()
	{
		base.CalculateState();
		// The saved value is read before it is overwritten, so the landing check compares the last
		// frame's airtime.
		if (savedFlyTime > 1f && isGrounded)
		{
			raceMgr.sound.PlayToolSound(SoundController.SoundType.AUDIO_CRASHROAD_Heavy);
		}
		savedFlyTime = flyTime;
		if (!isEnterSectionFinish && wayKnow.reachCounter >= 0 && wayKnow.lapDistance > nearFinishDistance)
		{
			isEnterSectionFinish = true;
			sound.SetBackgroundMusicVol(0.8f);
		}
		// Each frame adds the distance since the last update times driftAddN20Speed: 4 × 0.5 adds
		// 2.
		if (IsDrift && driftNitro != null)
		{
			float progressTime = wayKnow.passDistance - driftDistanceSetp;
			driftDistanceSetp = wayKnow.passDistance;
			progressTime *= AdController.instance.driftAddN20Speed;
			driftNitro.RefreshProgressTime(progressTime);
		}
	}

	private void SetupShadow()
	{
		shadowTransform.gameObject.SetActive(true);
		CarFacotry.SetupShadow(carBody.parent, CarInfoManager.CurrentCarId());
	}

	public override void Reset()
	{
		base.Reset();
		// Gives back the driver that OnRaceStoped replaced and resets it.
		if (savedDriver != null)
		{
			carDriver = savedDriver;
			carDriver.Reset();
		}
		if (crashEmitter)
		{
			crashEmitter.SetActive(false);
			IsCrashFireOn = false;
			CancelInvoke("StopCrashFire");
		}
		savedFlyTime = 0f;
		isEnterSectionFinish = false;
	}

	protected void SetupCrashFire()
	{
		GameObject emitter = UnityEngine.Object.Instantiate(raceMgr.crashEmitter) as GameObject;
		emitter.transform.parent = bodyTransform;
		emitter.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		crashEmitter = emitter;
		crashEmitterLight = crashEmitter.GetComponentInChildren<Light>().gameObject;
		crashEmitter.SetActive(true);
		crashParticleEmitters = crashEmitter.GetComponentsInChildren<ParticleEmitter>();
		IsCrashFireOn = false;
	}

	public override void OnSectionChanged(bool next)
	{
		if (wayKnow.reachCounter >= 0 && wayKnow.lapDistance > 600f)
		{
			raceMgr.LapFontShow(wayKnow.currentLap + 1);
		}
	}

	protected override void OnNewLap(bool finished)
	{
		// The static isFinish flag lets only the first finish run. Finished(0) waits delayTime
		// through Invoke, and later laps are ignored.
		if (finished && !RaceManager.isFinish)
		{
			RaceManager.isFinish = true;
			raceMgr.finishedStatus = 0;
			RaceManager.instance.raceUI.ShowFinishFont(standing);
			RaceManager.instance.raceUI.label10sCountDown.Hide();
			Invoke("DelayFinish", AdController.instance.delayTime);
		}
		else if (!RaceManager.isFinish)
		{
			raceMgr.NewLap(currentLap);
			raceMgr.OnPassLap(this);
		}
	}

	public void DelayFinish()
	{
		raceMgr.Finished(0);
	}

	public override void OnKickout()
	{
		base.OnKickout();
		raceMgr.Finished(2);
	}

	public override void OnRaceStoped()
	{
		base.OnRaceStoped();
		sound.StopToolSound();
		sound.SetBackgroundMusicVol(sound.backgroundVolume);
		sound.SetEngineAudioVol(0f);
		// The driver is saved before SetDriver replaces carDriver, so Reset can restore it.
		savedDriver = carDriver;
		SetDriver(RaceConst.DriverMode.AutoMode, null);
	}

	protected void OnCollisionEnter(Collision collInfo)
	{
		WMSectionPositionInfo posInfo = wayKnow.posInfo;
		for (int i = collInfo.contacts.Length - 1; i >= 0; i--)
		{
			int layer = collInfo.contacts[i].otherCollider.gameObject.layer;
			switch (layer)
			{
			case 21:
			{
				// Above 100 km/h the added velocity is cut by 20%, and posInfo picks a ±5 turn.
				// The hero event is raised every time, but vibration, the drift count and the
				// 3-second-limited roadside count apply only while racing.
				if (carSpeedKM > 100f)
				{
					addVelocity *= 0.8f;
				}
				if (posInfo.left < posInfo.right)
				{
					RotateBodyOnCrash(layer, 5f, collInfo.contacts[i].point);
				}
				else
				{
					RotateBodyOnCrash(layer, -5f, collInfo.contacts[i].point);
				}
				raceMgr.OnHeroEvent(StrategyManager.HeroEvent.CrashRoadSide);
				if (raceMgr.Status == RaceStatus.Racing)
				{
					if (driftState)
					{
						crashRoadSideCountOnDrift++;
					}
					PlatformUtil.Instance.Sys_Vibrate(100);
					float realtimeSinceStartup = Time.realtimeSinceStartup;
					if (realtimeSinceStartup - lastCrashRoadSideTime > 3f)
					{
						register.laps[currentLap].crashRoadSideCount++;
						lastCrashRoadSideTime = realtimeSinceStartup;
					}
				}
				return;
			}
			case RaceManager.LAYER_CAR:
			{
				Vector3 localPoint = carTransform.InverseTransformPoint(collInfo.contacts[i].point);
				if (localPoint.x < 0f)
				{
					RotateBodyOnCrash(layer, 0.5f, collInfo.contacts[i].point);
					RotateOtherCarOnCrash(collInfo.contacts[i].otherCollider, -1f);
				}
				else
				{
					RotateBodyOnCrash(layer, -0.5f, collInfo.contacts[i].point);
					RotateOtherCarOnCrash(collInfo.contacts[i].otherCollider, 1f);
				}
				raceMgr.OnHeroEvent(StrategyManager.HeroEvent.CrashAI);
				break;
			}
			case 22:
				// Same one-time latch as the AI car, with a crash sound added. OnCollisionExit
				// re-arms it.
				if (canCollision)
				{
					addVelocity *= BackAiInfoData.instance.mSubSpeed;
					canCollision = false;
					sound.PlayCrash(SoundController.SoundType.AUDIO_CRASHCAR);
				}
				break;
			}
		}
	}

	private void PlayCrashFire(Vector3 pos)
	{
		if (!QualityManager.IsFastest() && !(carSpeedKM <= 60f))
		{
			pos.y = WMCar.rightPosition.y;
			crashEmitter.transform.localPosition = pos;
			IsCrashFireOn = true;
			CancelInvoke("StopCrashFire");
			Invoke("StopCrashFire", 0.1f);
		}
	}

	protected void StopCrashFire()
	{
		IsCrashFireOn = false;
	}

	private void RotateBodyOnCrash(int layer, float angle, Vector3 point)
	{
		crashRoadSideTime = Time.time;
		// Turns the car about its up axis around the rear-wheel centre, so the rear stays put
		// while the nose swings.
		Vector3 position = carTransform.TransformPoint(rearWheelCenter);
		carTransform.RotateAround(position, carTransform.up, angle);
		Vector3 localPoint = bodyTransform.InverseTransformPoint(point);
		PlayCrashFire(localPoint);
		if (layer == RaceManager.LAYER_CAR)
		{
			sound.PlayCrash(SoundController.SoundType.AUDIO_CRASHCAR);
		}
		else
		{
			sound.PlayCrash((!(Mathf.Abs(localPoint.x) < 0.75f)) ? SoundController.SoundType.AUDIO_CRASHROAD_Medium : SoundController.SoundType.AUDIO_CRASHROAD_Heavy);
		}
	}

	private void RotateOtherCarOnCrash(Collider otherCollider, float angle)
	{
		// Rotates the transform two levels above the collider. The collider must have both
		// parents, or a NullReferenceException is thrown.
		otherCollider.transform.parent.parent.Rotate(0f, angle, 0f);
	}

	private void OnCollisionStay(Collision collInfo)
	{
		if (Time.time - crashRoadSideTime > 0.1f)
		{
			OnCollisionEnter(collInfo);
		}
	}

	private void OnCollisionExit(Collision collisionInfo)
	{
		_ = wayKnow.posInfo;
		for (int i = collisionInfo.contacts.Length - 1; i >= 0; i--)
		{
			int layer = collisionInfo.contacts[i].otherCollider.gameObject.layer;
			if (layer == 22)
			{
				canCollision = true;
			}
		}
	}

	protected override void OnFireNitro(int nitroID, bool fire)
	{
		raceMgr.carCamera.OnHeroNitroFired(fire);
		if (!raceMgr)
		{
			return;
		}
		switch (nitroID)
		{
		// For nitro 2, starting it raises FireNitro and starts the tire fire. Ending it raises
		// FireNitroEnd and fires the drift nitro.
		case 2:
			if (fire)
			{
				PlatformUtil.Instance.UMeng_Use("N2O", 1, 200.0);
				raceMgr.OnHeroEvent(StrategyManager.HeroEvent.FireNitro);
				TireFireStart();
			}
			else
			{
				raceMgr.OnHeroEvent(StrategyManager.HeroEvent.FireNitroEnd);
				driftNitro.FireProp();
			}
			break;
		case 4:
			if (fire)
			{
				// For nitro 4, starting it raises DriftNitro only if the drift nitro can fire, and
				// ends it otherwise. A sound then plays for active id 1 or 2.
				if (driftNitro != null && driftNitro.CouldFire())
				{
					raceMgr.OnHeroEvent(StrategyManager.HeroEvent.DriftNitro);
				}
				else
				{
					driftNitro.EndProp();
				}
				if (driftNitro.curActiveId == 1)
				{
					sound.PlayNitroTemp(1);
				}
				else if (driftNitro.curActiveId == 2)
				{
					sound.PlayNitroTemp(2);
				}
				break;
			}
			raceMgr.OnHeroEvent(StrategyManager.HeroEvent.DriftNitroEnd);
			TireFireStop();
			sound.StopNitroBuy();
			sound.StopNitroTemp();
			break;
		default:
			if (fire)
			{
				sound.PlayNitroTemp(1);
			}
			else
			{
				sound.StopNitroTemp();
			}
			break;
		}
	}

	protected override void OnDriftStart()
	{
		base.OnDriftStart();
		register.laps[currentLap].driftCount++;
		crashRoadSideCountOnDrift = 0;
		driftStartDistance = wayKnow.passDistance;
		driftDistanceSetp = wayKnow.passDistance;
		raceMgr.OnHeroEvent(StrategyManager.HeroEvent.DriftStart);
		UMengConstant.CheckFirstDrift();
	}

	protected override void OnDriftStop()
	{
		base.OnDriftStop();
		// A perfect drift needs racing status, no roadside hits and more than 150 driven: a start
		// at 1000 and a stop at 1180 qualifies.
		if (raceMgr.Status == RaceStatus.Racing && crashRoadSideCountOnDrift == 0 && wayKnow.passDistance - driftStartDistance > 150f)
		{
			sound.PlayToolSound(SoundController.SoundType.AUDIO_PERFECT);
		}
		raceMgr.OnHeroEvent(StrategyManager.HeroEvent.DriftStop);
	}

	protected override void OnFollowChanged(FollowMode mode)
	{
		base.OnFollowChanged(mode);
		// Behind another car, top speed rises 5% and accel100 is divided by 1.5: 200 and 3 become
		// 210 and 2. Any other mode restores the registered values.
		if (mode == FollowMode.BEHIND)
		{
			SetTopSpeed(register.vehicle.engineData.topSpeed * 1.05f, register.vehicle.engineData.accel100 / 1.5f);
		}
		else
		{
			SetTopSpeed(register.vehicle.engineData.topSpeed, register.vehicle.engineData.accel100);
		}
	}
}
