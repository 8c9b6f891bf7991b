/// <summary>
/// Engine data for a car: the constructor adds 0.1 to top speed. AdjustSpeedByGlobalRatio runs
/// once, halving the speed above 100 (240 becomes 170), scaling accel100 by 1.25 and, for player
/// cars, storing the old/new ratio.
/// </summary>
public class WMCar_EngineData : WMEngineData
{
	public float nitroSpeed = 30f;

	public float nitroPower = 10f;

	private bool isAdjusted;

	public WMCar_EngineData(float topSpeed, float accel)
	{
		this.topSpeed = topSpeed + 0.1f;
		accel100 = accel;
	}

	public void AdjustSpeedByGlobalRatio(bool autoDrive)
	{
		if (!isAdjusted)
		{
			isAdjusted = true;
			float oldTopSpeed = topSpeed;
			topSpeed = (topSpeed - 100f) * 0.5f + 100f;
			if (!autoDrive)
			{
				RaceConst.GLOBAL_SPEED_RATIO_DIV = oldTopSpeed / topSpeed;
			}
			accel100 *= 1.25f;
		}
	}
}
