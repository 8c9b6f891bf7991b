using UnityEngine;

/// <summary>
/// The player's driver with tilt steering: the phone's sideways tilt steers (half a g is full
/// lock), the brake buttons brake.
/// </summary>
public class DriverSensor : AbstractDriver
{
	private const float TILT_FULL = 0.5f;

	private PE_IUserInput input;

	public DriverSensor(WMCar car, WMRaceWayAwareness wayKnow, PE_IUserInput input) : base(car, wayKnow)
	{
		this.input = input;
	}

	public override void Update()
	{
		Drive(Mathf.Clamp(Input.acceleration.x / TILT_FULL, -1f, 1f), input.BrakeKey);
	}
}
