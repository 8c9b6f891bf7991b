using System;
using UnityEngine;

/// <summary>
/// Replays recorded PBData frames. The player-driven ghost also tracks laps, crashes and finishing.
/// </summary>
public class WMCar_Ghost : WMCar
{
	private float carSpeed;

	private float lastCrashRoadSideTime;

	private GameObject crashEmitter;

	private GameObject crashEmitterLight;

	private ParticleEmitter[] crashParticleEmitters;

	private bool carBrakeState;

	public float playbackTime;

	protected float crashRoadSideTime;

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
		// Frames whose AI flag does not match this car's driving mode are ignored.
		if (data == null || IsAutoDriver != isAI)
		{
			return;
		}
		// Position is applied before the Hide check, so the drop of 100 in HideGhostCar is
		// relative to the recorded point.
		carTransform.position = data.World;
		if (data.Hide)
		{
			HideGhostCar();
			return;
		}
		carTransform.eulerAngles = data.Rotate;
		BodyRotationAngle = data.DriftAngle;
		carSteer = data.CarSteer;
		carSpeed = data.CurrentSpeed;
		// Lights, nitro and trails only toggle on a change, so effects are not restarted every
		// frame.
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
		// Drift time restarts at 0 on both drift start and drift end, and it only accumulates
		// while drifting.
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
		if ((UnityEngine.Object)mapIndicator != (UnityEngine.Object)null)
		{
			((Component)mapIndicator).gameObject.SetActive(true);
		}
	}

	private void HideGhostCar()
	{
		carTransform.position += new Vector3(0f, -100f, 0f);
	}

	protected void SetupCrashFire()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(raceMgr.crashEmitter) as GameObject;
		gameObject.transform.parent = bodyTransform;
		gameObject.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		crashEmitter = gameObject;
		crashEmitterLight = crashEmitter.GetComponentInChildren<Light>().gameObject;
		crashEmitter.SetActive(true);
		crashParticleEmitters = crashEmitter.GetComponentsInChildren<ParticleEmitter>();
		IsCrashFireOn = false;
	}

	public override void Setup(int id, VehicleInfo info, RaceManager raceMgr, bool autoDrive)
	{
		base.Setup(id, info, raceMgr, autoDrive);
		// Uses a plain AbstractDriver because motion comes from playback.
		carDriver = new AbstractDriver(this, wayKnow);
		SetupCrashFire();
		playbackTime = 0f;
		if (!autoDrive)
		{
			SetTrailRenderer();
			((Component)shadowTransform).gameObject.SetActive(true);
			CarFacotry.SetupShadow(carBody.parent, CarInfoManager.CurrentCarId());
		}
	}

	protected override void OnNewLap(bool finished)
	{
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
		if (!IsAutoDriver && wayKnow.reachCounter >= 0 && wayKnow.lapDistance > 600f)
		{
			raceMgr.LapFontShow(wayKnow.currentLap + 1);
		}
	}

	protected override void CalculateState()
	{
		base.CalculateState();
		carSpeedKM = carSpeed;
		// Converts km/h to m/s: 90 km/h is 25 m/s.
		carSpeedM = carSpeedKM * 0.2777778f;
		flyTime = 0f;
		playbackTime += Time.deltaTime;
		totalTime = RaceGhostManager.TotalTime;
		if (!IsAutoDriver)
		{
			float num = 0f;
			// Earlier laps take their recorded circle times. The current lap gets the remainder of
			// the total time.
			for (int i = 0; i < currentLap; i++)
			{
				timeRecords[i] = RaceGhostManager.GetCircleTime(i);
				num += timeRecords[i];
			}
			timeRecords[currentLap] = totalTime - num;
		}
	}

	protected override void OnWheelGrounded(WMB1.Wheel w, int wheelCount, ref WheelHit wh)
	{
		if ((UnityEngine.Object)skidmarks == (UnityEngine.Object)null || !IsDrift)
		{
			w.lastSkidmark = -1;
			if ((UnityEngine.Object)sound != (UnityEngine.Object)null)
			{
				sound.PlaySkid(state: false, 0f);
			}
			return;
		}
		// Skid marks are throttled per wheel to about one every 0.02 s while a chain continues.
		if (skidmarkTime[wheelCount] < 0.02 && w.lastSkidmark != -1)
		{
			skidmarkTime[wheelCount] += Time.deltaTime;
			return;
		}
		float num = ((skidmarkTime[wheelCount] != 0f) ? skidmarkTime[wheelCount] : Time.deltaTime);
		num *= 0.5f;
		skidmarkTime[wheelCount] = 0f;
		Vector3 localEulerAngles = bodyTransform.localEulerAngles;
		float num2 = localEulerAngles.y;
		// Folds the yaw into the range 0 to 180, so left and right drifts scale the same way.
		if (num2 > 180f)
		{
			num2 = 360f - num2;
		}
		Vector3 vector = base.transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
		if (!autoDrive && w.lastSkidmark != -1)
		{
			float num3 = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
			float num4 = w.lastEmitTime * num3;
			float num5 = Time.time * num3;
			// Fills the gap since the last emission by spacing puffs along the path at the random
			// rate.
			int num6 = Mathf.CeilToInt(num5) - Mathf.CeilToInt(num4);
			int num7 = Mathf.CeilToInt(num4);
			for (int i = 0; i <= num6; i++)
			{
				float num8 = Mathf.InverseLerp(num4, num5, num7 + i);
				skidSmoke.Emit(Vector3.Lerp(w.lastEmitPosition, w.steerColumn.position, num8) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + w.wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(num2 * 0.1f, 0.8f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), Color.white);
			}
		}
		else
		{
			skidSmoke.Emit(w.steerColumn.position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), vector + w.wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(num2 * 0.1f, 0.8f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), Color.white);
		}
		w.lastEmitPosition = wh.point;
		w.lastEmitTime = Time.time;
		w.lastSkidmark = skidmarks.AddSkidMark(wh.point, wh.normal, num2 * 0.1f, w.lastSkidmark);
		if ((UnityEngine.Object)sound != (UnityEngine.Object)null)
		{
			sound.PlaySkid(state: true, Mathf.Clamp01(num2 * 0.1f));
		}
	}

	public override void Reset()
	{
		_Reset();
		isRaceFinished = false;
		currentLap = 0;
		standing = 0;
		totalTime = 0f;
		// Clears only three lap records.
		for (int i = 0; i < 3; i++)
		{
			timeRecords[i] = 0f;
		}
		if ((UnityEngine.Object)mapIndicator != (UnityEngine.Object)null)
		{
			((Component)mapIndicator).gameObject.SetActive(true);
		}
		if (register != null)
		{
			register.Reset();
		}
		carBrakeState = false;
		playbackTime = 0f;
		if ((bool)(UnityEngine.Object)crashEmitter)
		{
			crashEmitter.SetActive(false);
			IsCrashFireOn = false;
			CancelInvoke("StopCrashFire");
		}
	}

	private void PlayCrashFire(Vector3 pos)
	{
		// Sparks are skipped at the fastest quality and at 60 km/h or slower. Each hit extends the
		// burst by 0.1 s.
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
		Vector3 v = bodyTransform.InverseTransformPoint(point);
		PlayCrashFire(v);
		if (layer == 14)
		{
			sound.PlayCrash(SoundController.SoundType.AUDIO_CRASHCAR);
		}
		else
		{
			// A hit within 0.75 of the body's centre line plays the heavy sound. Otherwise it
			// plays medium.
			sound.PlayCrash((!(Mathf.Abs(v.x) < 0.75f)) ? SoundController.SoundType.AUDIO_CRASHROAD_Medium : SoundController.SoundType.AUDIO_CRASHROAD_Heavy);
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
		for (int num = collInfo.contacts.Length - 1; num >= 0; num--)
		{
			int layer = collInfo.contacts[num].otherCollider.gameObject.layer;
			switch (layer)
			{
			case 21:
			{
				if (carSpeedKM > 100f)
				{
					addVelocity *= 0.8f;
				}
				if (posInfo.left < posInfo.right)
				{
					RotateBodyOnCrash(layer, 5f, collInfo.contacts[num].point);
				}
				else
				{
					RotateBodyOnCrash(layer, -5f, collInfo.contacts[num].point);
				}
				if (raceMgr.Status != RaceStatus.Racing && raceMgr.Status != RaceStatus.StopAfterGamePB)
				{
					return;
				}
				PlatformUtil.Instance.Sys_Vibrate(100);
				float realtimeSinceStartup = Time.realtimeSinceStartup;
				// Counts at most one roadside crash per 3 real seconds.
				if (realtimeSinceStartup - lastCrashRoadSideTime > 3f)
				{
					register.laps[currentLap].crashRoadSideCount++;
					lastCrashRoadSideTime = realtimeSinceStartup;
				}
				return;
			}
			case 14:
			{
				Vector3 vector = carTransform.InverseTransformPoint(collInfo.contacts[num].point);
				if (vector.x < 0f)
				{
					RotateBodyOnCrash(layer, 0.5f, collInfo.contacts[num].point);
					RotateOtherCarOnCrash(collInfo.contacts[num].otherCollider, -1f);
				}
				else
				{
					RotateBodyOnCrash(layer, -0.5f, collInfo.contacts[num].point);
					RotateOtherCarOnCrash(collInfo.contacts[num].otherCollider, 1f);
				}
				break;
			}
			}
		}
	}

	private void OnCollisionStay(Collision collInfo)
	{
		// Repeats the crash handling at most every 0.1 s while contact persists.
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
