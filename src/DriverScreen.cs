using UnityEngine;

/// <summary>
/// The player's driver with the touch buttons: the screen's steer holds only while a turn button
/// owns the steering (CarSteerPressed not 0), else the wheel goes back to straight.
/// </summary>
public class DriverScreen : AbstractDriver
{
	private PE_IUserInput input;

	public DriverScreen(WMCar car, WMRaceWayAwareness wayKnow, PE_IUserInput input) : base(car, wayKnow)
	{
		this.input = input;
	}

	public override void Update()
	{
		Drive(input.CarSteerPressed != 0 ? input.CarSteer : 0f, input.BrakeKey);
	}
}
