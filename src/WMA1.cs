/*
 * Moves a car by writing its rigidbody velocity directly. Each FixedUpdate refreshes race-way
 * awareness, advances the scalar speed addVelocity from engine torque, braking, drifting and
 * nitro, and then sets velocity along the track's forward direction. Outside a drift, steering
 * adds sideways velocity along the track's right direction and yaws the visual body. In a drift,
 * the body angle set at drift start turns the velocity slightly off the track. SetEngineData must
 * run before FixedUpdate, since it creates the awareness component and derives the acceleration
 * curve.
 */
using UnityEngine;
using System;

public class WMA1 : WMB1
{
	#region Variables
	public float maximumTurn = 15;
	public float minimumTurn = 10;
	public float topSpeed = 200;
	public float tyreGrip = 1;
	public float turnSpeed = 20;
	public float downRatio = 1;
	
	public float topSpeedMSLimited, topSpeedMS;
	public float time2100KM;
	float accelSlope, torqueAt100;
	float initSpeed;
	protected float velocityRatio = 1;
	protected float nitroAccel = 30;
	protected float addVelocity = 0;
	protected float currentMaxSteerAngle;
	public float driftStopTime = -1;
	public float driftTime = 0f;
	#endregion
	
	#region Drift Info
	protected WMRaceWayAwareness wayKnow;
	protected Vector3 driftBodyRotationAngles = Vector3.zero;
	protected Vector3 driftVelocityRotationAngles = Vector3.zero;
	protected float driftDecay = 0;
	#endregion
	
	#region Action
	protected virtual void ApplyAction1 ()
	{
		WMSectionPositionInfo posInfo = wayKnow.posInfo;
		UpdateVelocity();
		if(driftState) {
			// Velocity deviates by 3% of the body angle: a 30 degree body yaw turns it 0.9 degrees
			// off track forward.
			driftVelocityRotationAngles.y = driftBodyRotationAngles.y * 0.03f;
			Vector3 newVelocity = RaceUtils.RotatePointAroundPivot(posInfo.directionForward, Vector3.zero, driftVelocityRotationAngles);
			SetVelocity(newVelocity * addVelocity, true);
			
			// Dropping the local vertical part keeps the root level while it faces along the
			// track.
			Vector3 forward = carTransform.InverseTransformDirection(posInfo.directionForward);
			forward.y = 0;
			carTransform.rotation = Quaternion.LookRotation(carTransform.TransformDirection(forward));
		} else {
			SetVelocity(posInfo.directionForward * addVelocity + carSteer * posInfo.directionRight * turnSpeed, true);
			Vector3 forward = carTransform.InverseTransformDirection(posInfo.directionForward);
			forward.y = 0;
			carTransform.rotation = Quaternion.LookRotation(carTransform.TransformDirection(forward));
			BodyRotationAngle = carSteer * turnSpeed;
		}
	}

	protected void SetVelocity(Vector3 newVelocity, bool autoDrive)
	{
		newVelocity.y = 0;
		// Vertical speed comes only from the downforce term, which grows with airborne time: after
		// 0.5 s in the air with downRatio 1, 10 * 1.5 = 15 down.
		carRigidbody.velocity = newVelocity * velocityRatio - downForce * (1 + flyTime * downRatio);
	}
	#endregion

	
	#region Util Func
	
	//speed is KM/H
	public void SetTopSpeed(float speed, float accel)
	{
		topSpeed = speed;
		// Converts km/h to m/s: 200 gives 55.56, and the nitro cap is 10% more, 61.11.
		topSpeedMS = topSpeed * 1000 / 3600f;
		topSpeedMSLimited = topSpeedMS * 1.1f;
		driftDecay = topSpeed / 200f;

		time2100KM = accel;
		initSpeed = 2;
		// accel must be nonzero. Example with accel 5: accFinal = 55.555556/5 - 2 = 9.11,
		// accelSlope = 7.11/5 = 1.42, torqueAt100 = sqrt(284.4 + 4) ≈ 16.98.
		float accFinal = 55.555556f / time2100KM - initSpeed;
		accelSlope = (accFinal - initSpeed) / time2100KM;
		torqueAt100 = Mathf.Sqrt(2 * accelSlope * 100 + initSpeed * initSpeed);
	}
	
	protected virtual void SetEngineData(WMEngineData engineData)
	{

		if (this.gameObject.GetComponent<WMRaceWayAwareness>() != null)
		{
			wayKnow = this.gameObject.GetComponent<WMRaceWayAwareness>();
		}
		else
		{
			wayKnow = this.gameObject.AddComponent<WMRaceWayAwareness>();
		}
        this.maximumTurn = engineData.maximumTurn;
        this.minimumTurn = engineData.minimumTurn;
		this.tyreGrip = engineData.tyreGrip;
		SetTopSpeed(engineData.topSpeed, engineData.accel100);
		// Reset zeroes all motion after the new limits are in place.
		Reset();

	}
	
	
	protected void FixedUpdate()
	{
		// Awareness updates first, so ApplyAction1 reads this step's track position before the
		// driver acts.
		wayKnow.ForceUpdate();
		ApplyAction1();
		carDriver.FixedUpdate();
	}
	
	public void CoolDown()
	{
		StopDrift();
		velocity = Vector3.zero;
		relativeVelocity = Vector3.zero;
		carSpeedM = carSpeedKM = 0;

		carRigidbody.Sleep();
		carRigidbody.velocity = Vector3.zero;
		
		carSteer = 0;
		carBrake = false;
		driftState = false;
		driftTime = 0f;
		driftStopTime = -1f;
		addVelocity = 0;
		velocityRatio = 1f;
		carBody.localEulerAngles = Vector3.zero;
		
		SteerTireGraphic(wheels[0].steerColumn, 0);
		SteerTireGraphic(wheels[1].steerColumn, 0);
	}
	
	public virtual void Reset()
	{
		CoolDown();
		// wayKnow stays null until SetEngineData runs, hence the check.
		if (wayKnow)
		{
			wayKnow.Reset();
		}
	}
	
	protected float CalcEngineTorque()
	{
		// Below 100 km/h torque grows as sqrt(2*slope*speed + 4); above it, it falls linearly from
		// torqueAt100 to 2 at top speed and is halved. Both are scaled by
		// AdController.instance.acceltimes.
		if(carSpeedKM < 100) {
			return Mathf.Sqrt(2 * accelSlope * carSpeedM + initSpeed * initSpeed) * AdController.instance.acceltimes;
		} else {
			return AdController.instance.acceltimes * (Mathf.Lerp(torqueAt100, 2f, (carSpeedKM - 100) / (topSpeed - 100))) * 0.5f;
		}
	}
	
	
	protected void UpdateVelocity()
	{
		float deltaTime = Time.deltaTime;
		driftTime += deltaTime;
		// Braking removes 0.1 per call regardless of deltaTime; in a drift, only after one second
		// and while speed is above 20.
		if(carBrake) {
			if(driftState) {
				if(driftTime > 1f && addVelocity > 20) {
            	    addVelocity -= 0.1f;
				}
			} else if (addVelocity > 0)
            {
                addVelocity -= 0.1f;
            }
		} else if(driftState) {
			// A drift accelerates only below 70% of top speed; above that, speed bleeds off in
			// proportion to the velocity deviation angle and driftDecay.
			if(addVelocity < topSpeedMS * 0.7f) {
				addVelocity +=   CalcEngineTorque() * deltaTime;
			} else {
				addVelocity -= Mathf.Abs(driftVelocityRotationAngles.y) * deltaTime * driftDecay;
			}
        }
		else if (addVelocity < topSpeedMS)
        {
            addVelocity += CalcEngineTorque() * deltaTime;
        }
			
		// Nitro can push speed up to the 110% cap. Otherwise any excess decays by 2*dt*v/top: for
		// example, 60 with top 55.56 at dt 0.02 loses about 0.043.
		if (carNitro && addVelocity < topSpeedMSLimited)
		{
			addVelocity += nitroAccel * deltaTime;
		}
		else
		{
			if (addVelocity > topSpeedMS)
			{
				addVelocity -= (2f * deltaTime) * addVelocity / topSpeedMS;
			}
		}
	}		
	
	public float CurrentVelocity {
		get {return addVelocity;}
		set {addVelocity = value;}
	}
	
	public virtual void Steer(float steer)
	{
		if (steer > 1)
		{
			carSteer = 1;
			return;
		}
		else if (steer < -1) {
			carSteer = -1;

			return;
		}
		carSteer = steer;
	}
	
	public void StartDrift()
	{
		// The guard keeps repeated calls from resetting the drift timers or re-running the hook.
		if (!driftState)
		{
			driftState = true;
			driftTime = 0f;
			driftStopTime = -1f;
			OnDriftStart();
		}
	}
	
	public void StopDrift()
	{
		if (driftState)
		{
			driftState = false;
			driftTime = 0f;
			driftStopTime = -1f;
			OnDriftStop();
		}
	}
	
	protected virtual void OnDriftStart()
	{
		WMSectionPositionInfo posInfo = wayKnow.posInfo;
		Vector3 forward = carTransform.InverseTransformDirection(posInfo.directionForward);
		forward.y = 0;
		forward = carTransform.TransformDirection(forward);
		// The body keeps the old heading as a yaw angle while the root snaps to the track
		// direction, so the car looks unchanged.
		BodyRotationAngle = RaceUtils.Angle(forward, carTransform.forward);
		carTransform.rotation = Quaternion.LookRotation(forward);
	}
	
	protected virtual void OnDriftStop()
	{
		Transform car = bodyTransform;
		car.localPosition = Vector3.zero;
		bodyTransform.localPosition = Vector3.zero;
		BodyRotationAngle = 0;
		WMSectionPositionInfo posInfo = wayKnow.posInfo;
		Vector3 forward = carTransform.InverseTransformDirection(posInfo.directionForward);
		forward.y = 0;
		forward = carTransform.TransformDirection(forward);
		carTransform.rotation = Quaternion.LookRotation(forward);
	}
	#endregion
	
	#region Property
	
	//darft body rotation
	public float BodyRotationAngle {
		get
		{
			return driftBodyRotationAngles.y;
		}
		set
		{
			driftBodyRotationAngles.y = value;
			bodyTransform.localEulerAngles = driftBodyRotationAngles;
		}
	}

	public WMRaceWayAwareness WayAwareness {
		get{return wayKnow;}
	}

	public float VelocityRatio {
		get {return velocityRatio;}
		set {velocityRatio = value;}
	}
	
	private static readonly Vector3 downForce = Vector3.up * 10;
	protected bool autoDrive_2 = true;
	#endregion
}
