/// <summary>
/// Default turn, speed, acceleration and grip values for car engine data.
/// </summary>
public class WMEngineData
{
	public float maximumTurn = 7f;

	public float minimumTurn = 5f;

	public float topSpeed = 250f;

	public float accel100 = 3f;

	public float tyreGrip = 1f;
}
