/*
 * Drives a car by replaying recorded PBData frames instead of simulating it. SetCarPBdata copies
 * each frame's position, rotation, steering, speed, brake, nitro and drift flags onto the car, and
 * CalculateState turns the recorded speed into the car's speed fields. For a ghost that is not
 * auto-driven, the lap-time records are rebuilt from RaceGhostManager, finish and lap events go to
 * raceMgr, and collisions trigger crash fire, sounds, vibration and roadside-crash counting. Skid
 * smoke and skid marks are emitted only while the replayed drift flag is set. Reset clears the
 * lap, time, brake and crash-fire state for a new playback.
 */
using System;
using UnityEngine;

public class WMCar_Ghost : WMCar
{
	private float carSpeed;

	private float lastCrashRoadSideTime;

	private GameObject crashEmitter;

	private GameObject crashEmitterLight;

	private ParticleEmitter[] crashParticleEmitters;

	private bool carBrakeState;

	/// <summary>
	/// Seconds accumulated by CalculateState since Setup or Reset set it to 0.
	/// </summary>
	public float playbackTime;

	/// <summary>
	/// Time.time of the last crash reaction. OnCollisionStay re-runs the contact handling only once
	/// more than 0.1 s have passed since it, which throttles repeated fire and sounds.
	/// </summary>
	protected float crashRoadSideTime;

	/// <summary>
	/// The getter reads only the first emitter, so SetupCrashFire must have found at least one. The
	/// setter also re-activates the root object, which Reset deactivates, before any emitter can
	/// show.
	/// </summary>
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

	public void SetCarPBdata(PBData data, bool isAI)
	{
		// Frames are ignored when null or when isAI differs from this car's own mode, so AI and
		// player recordings can be fed through the same call without crossing over.
		if (data == null || IsAutoDriver != isAI)
		{
			return;
		}
		carTransform.position = data.World;
		// A hidden frame still sets the position first and then drops the car 100 units below it.
		// The rest of that frame's state is not applied.
		if (data.Hide)
		{
			HideGhostCar();
			return;
		}
		carTransform.eulerAngles = data.Rotate;
		BodyRotationAngle = data.DriftAngle;
		carSteer = data.CarSteer;
		carSpeed = data.CurrentSpeed;
		// The brake lights and nitro effect are toggled only when the recorded value changes, not
		// on every frame.
		if (carBrakeState != data.CarBrake)
		{
			carBrakeState = data.CarBrake;
			TurnOnBlackLights(carBrakeState);
		}
		if (currentEffectNitros != data.FlagNitro)
		{
			currentEffectNitros = data.FlagNitro;
			ShowNitroEffect(currentEffectNitros != 0);
			carNitro = currentEffectNitros != 0;
		}
		// The drift state mirrors the recording. driftTime restarts at each transition and then
		// grows while drifting, including on the frame the drift starts.
		if (data.IsDrift && !IsDrift)
		{
			driftState = true;
			driftTime = 0f;
			TurnOnBlackTrail(on: true);
		}
		else if (!data.IsDrift && IsDrift)
		{
			driftState = false;
			driftTime = 0f;
			TurnOnBlackTrail(on: false);
		}
		if (IsDrift)
		{
			driftTime += Time.deltaTime;
		}
	}

	protected override void CreateVisualObjects()
	{
		SetupSkidmarks();
		SetupNitro();
		SetupRacerCard(false);
		SetupEatNitro();
	}

	public override void Restart(Vector3 position, Quaternion rotation)
	{
		carRigidbody.useGravity = true;
		carTransform.position = position;
		carTransform.rotation = rotation;
		if (mapIndicator != null)
		{
			mapIndicator.gameObject.SetActive(true);
		}
	}

	private void HideGhostCar()
	{
		carTransform.position += new Vector3(0f, -100f, 0f);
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

	public override void Setup(int id, VehicleInfo info, RaceManager raceMgr, bool autoDrive)
	{
		base.Setup(id, info, raceMgr, autoDrive);
		// Replaces the driver that base.Setup created with an AbstractDriver on the same wayKnow.
		carDriver = new AbstractDriver(this, wayKnow);
		SetupCrashFire();
		playbackTime = 0f;
		// The trail renderer and shadow are set up only for a ghost that is not auto-driven.
		if (!autoDrive)
		{
			SetTrailRenderer();
			shadowTransform.gameObject.SetActive(true);
			CarFacotry.SetupShadow(carBody.parent, CarInfoManager.CurrentCarId());
		}
	}

	protected override void OnNewLap(bool finished)
	{
		// An auto ghost uses the base lap handling. Otherwise a finish reports Finished(0) and any
		// other lap reports a new lap and a passed lap.
		if (IsAutoDriver)
		{
			base.OnNewLap(finished);
		}
		else if (finished)
		{
			raceMgr.Finished(0);
		}
		else
		{
			raceMgr.NewLap(currentLap);
			raceMgr.OnPassLap(this);
		}
	}

	public override void OnKickout()
	{
		base.OnKickout();
		raceMgr.Finished(2);
	}

	public override void OnSectionChanged(bool next)
	{
		// Shows the next lap number once the car is more than 600 into a lap with a non-negative
		// reachCounter. Auto ghosts never show it.
		if (!IsAutoDriver && wayKnow.reachCounter >= 0 && wayKnow.lapDistance > 600f)
		{
			raceMgr.LapFontShow(wayKnow.currentLap + 1);
		}
	}

	protected override void CalculateState()
	{
		base.CalculateState();
		carSpeedKM = carSpeed;
		// Converts km/h to m/s by dividing by 3.6: 180 gives 50.
		carSpeedM = carSpeedKM * 0.2777778f;
		flyTime = 0f;
		playbackTime += Time.deltaTime;
		totalTime = RaceGhostManager.TotalTime;
		if (!IsAutoDriver)
		{
			// Completed laps take their stored times, and the current lap gets the rest of the
			// total: a total of 95 with laps of 40 and 38 gives 17.
			float pastLapsTime = 0f;
			for (int i = 0; i < currentLap; i++)
			{
				timeRecords[i] = RaceGhostManager.GetCircleTime(i);
				pastLapsTime += timeRecords[i];
			}
			timeRecords[currentLap] = totalTime - pastLapsTime;
		}
	}

	protected override void OnWheelGrounded(WMB1.Wheel w, int wheelCount, ref WheelHit wh)
	{
		// Without skidmarks or a drift, the chain is broken by setting -1 and the skid sound is
		// stopped.
		if (skidmarks == null || !IsDrift)
		{
			w.lastSkidmark = -1;
			if (sound != null)
			{
				sound.PlaySkid(state: false, 0f);
			}
			return;
		}
		// Inside a running chain, ground contacts are batched until 0.02 s has built up, so marks
		// are not added every frame.
		if (skidmarkTime[wheelCount] < 0.02 && w.lastSkidmark != -1)
		{
			skidmarkTime[wheelCount] += Time.deltaTime;
			return;
		}
		float lifeTime = ((skidmarkTime[wheelCount] != 0f) ? skidmarkTime[wheelCount] : Time.deltaTime);
		lifeTime *= 0.5f;
		skidmarkTime[wheelCount] = 0f;
		// Folds the body yaw into 0–180: a yaw of 350 becomes 10.
		float driftAngle = bodyTransform.localEulerAngles.y;
		if (driftAngle > 180f)
		{
			driftAngle = 360f - driftAngle;
		}
		Vector3 particleParentVelocity = base.transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
		// For a player ghost continuing a chain, smoke is spread along the path since the last
		// emit. At a rate of 10, last emit 1.23 s and now 1.50 s, the range 12.3–15.0 gives
		// emitCount 2 and three puffs at ratios 0.26, 0.63 and 1.0.
		if (!autoDrive && w.lastSkidmark != -1)
		{
			float emissionRate = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
			float emitFrom = w.lastEmitTime * emissionRate;
			float emitTo = Time.time * emissionRate;
			int emitCount = Mathf.CeilToInt(emitTo) - Mathf.CeilToInt(emitFrom);
			int firstEmit = Mathf.CeilToInt(emitFrom);
			for (int i = 0; i <= emitCount; i++)
			{
				float pathRatio = Mathf.InverseLerp(emitFrom, emitTo, firstEmit + i);
				// The size factor is clamped to 0.8–1: angles of 10 or more give full size, and
				// angles under 8 give 0.8.
				skidSmoke.Emit(Vector3.Lerp(w.lastEmitPosition, w.steerColumn.position, pathRatio) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), particleParentVelocity + w.wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(driftAngle * 0.1f, 0.8f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), Color.white);
			}
		}
		else
		{
			skidSmoke.Emit(w.steerColumn.position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), particleParentVelocity + w.wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(driftAngle * 0.1f, 0.8f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), Color.white);
		}
		// Stores the contact point and time as the start of the next interpolation.
		w.lastEmitPosition = wh.point;
		w.lastEmitTime = Time.time;
		// Passes the previous mark index so the new mark links to it. The returned index continues
		// the chain.
		w.lastSkidmark = skidmarks.AddSkidMark(wh.point, wh.normal, driftAngle * 0.1f, w.lastSkidmark);
		if (sound != null)
		{
			sound.PlaySkid(state: true, Mathf.Clamp01(driftAngle * 0.1f));
		}
	}

	public override void Reset()
	{
		// Clears race progress for a new playback. The loop writes 3 entries, so timeRecords must
		// hold at least 3.
		_Reset();
		isRaceFinished = false;
		currentLap = 0;
		standing = 0;
		totalTime = 0f;
		for (int i = 0; i < 3; i++)
		{
			timeRecords[i] = 0f;
		}
		if (mapIndicator != null)
		{
			mapIndicator.gameObject.SetActive(true);
		}
		if (register != null)
		{
			register.Reset();
		}
		carBrakeState = false;
		playbackTime = 0f;
		// The crash fire is hidden and any pending StopCrashFire call is cancelled, so it cannot
		// fire after the reset.
		if (crashEmitter)
		{
			crashEmitter.SetActive(false);
			IsCrashFireOn = false;
			CancelInvoke("StopCrashFire");
		}
	}

	private void PlayCrashFire(Vector3 pos)
	{
		// Runs only above 60 km/h and when quality is not at its fastest level. Each hit re-arms
		// the 0.1 s auto-stop, so fire stays on through repeated hits.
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

	/// <summary>
	/// Stamps the crash time, places the fire at the contact and picks a sound. A car contact uses
	/// the car crash sound. Other contacts play the heavy sound within 0.75 of the body's centre
	/// line, and medium beyond that.
	/// </summary>
	private void RotateBodyOnCrash(int layer, float angle, Vector3 point)
	{
		crashRoadSideTime = Time.time;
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
	}

	protected void OnCollisionEnter(Collision collInfo)
	{
		// Auto-driven ghosts ignore collisions.
		if (IsAutoDriver)
		{
			return;
		}
		WMSectionPositionInfo posInfo = wayKnow.posInfo;
		for (int i = collInfo.contacts.Length - 1; i >= 0; i--)
		{
			int layer = collInfo.contacts[i].otherCollider.gameObject.layer;
			switch (layer)
			{
			case 21:
			{
				// Above 100 km/h the added velocity is cut by 20%. The ±5 passed on depends on
				// whether posInfo.left or posInfo.right is smaller.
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
				// Vibration and counting happen only while racing or in StopAfterGamePB. The count
				// rises at most once per 3 s of real time, and the first layer-21 contact ends the
				// loop.
				if (raceMgr.Status != RaceStatus.Racing && raceMgr.Status != RaceStatus.StopAfterGamePB)
				{
					return;
				}
				PlatformUtil.Instance.Sys_Vibrate(100);
				float realtimeSinceStartup = Time.realtimeSinceStartup;
				if (realtimeSinceStartup - lastCrashRoadSideTime > 3f)
				{
					register.laps[currentLap].crashRoadSideCount++;
					lastCrashRoadSideTime = realtimeSinceStartup;
				}
				return;
			}
			case RaceManager.LAYER_CAR:
			{
				// The sign of the contact's local x chooses which value is passed for the hit
				// side.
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
				break;
			}
			}
		}
	}

	private void OnCollisionStay(Collision collInfo)
	{
		// While the contact lasts, the enter handling runs again each time more than 0.1 s has
		// passed since the last crash reaction.
		if (Time.time - crashRoadSideTime > 0.1f)
		{
			OnCollisionEnter(collInfo);
		}
	}

	private void OnCollisionExit(Collision collisionInfo)
	{
	}

	protected override void ApplyAction1()
	{
	}
}
