using UnityEngine;

/// <summary>
/// Drives a car each frame. This base does nothing: a replayed ghost moves by its frames.
/// </summary>
public class AbstractDriver
{
	protected WMCar car;

	protected WMRaceWayAwareness wayKnow;

	public AbstractDriver(WMCar car, WMRaceWayAwareness wayKnow)
	{
		this.car = car;
		this.wayKnow = wayKnow;
	}

	public virtual void Update()
	{
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void Reset()
	{
	}

	/// <summary>
	/// A player's driving: steer and brake; braking while turning at speed starts a drift, whose
	/// body angle follows the steer, and letting the steer go ends it.
	/// </summary>
	protected void Drive(float steer, bool brake)
	{
		car.Steer(steer);
		car.carBrake = brake;
		if (!car.IsDrift)
		{
			if (brake && Mathf.Abs(car.carSteer) > 0.3f && car.carSpeedKM > DRIFT_SPEED_MIN)
			{
				car.StartDrift();
			}
		}
		else if (Mathf.Abs(car.carSteer) < 0.1f)
		{
			car.StopDrift();
		}
		else
		{
			car.BodyRotationAngle = Mathf.MoveTowards(car.BodyRotationAngle, car.carSteer * RaceConst.DRIFT_ANGLE_MAX, DRIFT_TURN_SPEED * Time.deltaTime);
		}
	}

	/// <summary>
	/// Slowest speed (km/h) a drift starts at, and how fast (degrees a second) the body swings.
	/// </summary>
	protected const float DRIFT_SPEED_MIN = 40f;
	protected const float DRIFT_TURN_SPEED = 90f;
}
