using UnityEngine;

/// <summary>
/// The computer's driver (AI cars, and the player's car after the finish): keeps to its lane on the
/// road, swerves at a car it should hit or block for a while, or away from one following it.
/// </summary>
public class DriverAuto : AbstractDriver
{
	/// <summary>
	/// Steer per metre off the lane, and how long a swerve lasts.
	/// </summary>
	private const float STEER_PER_METRE = 0.3f;
	private const float SWERVE_TIME = 1f;

	/// <summary>
	/// Lanes keep this far inside the road's edges.
	/// </summary>
	private const float EDGE = 2f;

	private float lane;
	private bool laneTaken;
	private float swerveLane;
	private float swerveTime;

	public DriverAuto(WMCar car, WMRaceWayAwareness wayKnow, PE_IUserInput input) : base(car, wayKnow)
	{
		Reset();
	}

	/// <summary>
	/// The car keeps the lane it is in at its next update.
	/// </summary>
	public override void Reset()
	{
		laneTaken = false;
		swerveTime = 0f;
	}

	public override void Update()
	{
		if (car.IsDrift)
		{
			car.StopDrift();
		}
		car.carBrake = false;
		if (!laneTaken)
		{
			lane = OnRoad(Side(wayKnow.posInfo));
			laneTaken = true;
		}
		float target = lane;
		if (swerveTime > 0f)
		{
			swerveTime -= Time.deltaTime;
			target = swerveLane;
		}
		car.Steer(Mathf.Clamp((target - Side(wayKnow.posInfo)) * STEER_PER_METRE, -1f, 1f));
	}

	public void HitCar(WMCar other)
	{
		Swerve(Side(other.WayAwareness.posInfo));
	}

	public void FrontBlock(WMCar other)
	{
		Swerve(Side(other.WayAwareness.posInfo));
	}

	public void EscapeFollow(WMCar other)
	{
		if (other != null)
		{
			Swerve(-Side(other.WayAwareness.posInfo));
		}
	}

	private void Swerve(float side)
	{
		swerveLane = OnRoad(side);
		swerveTime = SWERVE_TIME;
	}

	private float OnRoad(float side)
	{
		float half = RaceManager.instance.raceway.RoadWidth * 0.5f - EDGE;
		return Mathf.Clamp(side, -half, half);
	}

	/// <summary>
	/// Metres right of the road's middle.
	/// </summary>
	private static float Side(WMSectionPositionInfo info)
	{
		return (info.left - info.right) * 0.5f;
	}
}
