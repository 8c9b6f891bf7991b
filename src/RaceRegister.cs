using UnityEngine;

/// <summary>
/// A car's entry in the race: its vehicle, what it did in each lap, and its result once stopped.
/// </summary>
public class RaceRegister
{
	/// <summary>
	/// One record per lap; a race has at most three (WMCar.timeRecords).
	/// </summary>
	public const int LAPS_MAX = 3;

	public VehicleInfo vehicle;

	public int id;

	public LapRecord[] laps = new LapRecord[LAPS_MAX];

	public float totalTime;

	public int standing;

	public bool finished;

	public RaceRegister(VehicleInfo vehicle, int id)
	{
		this.vehicle = vehicle;
		this.id = id;
		Reset();
	}

	public void Reset()
	{
		for (int i = 0; i < laps.Length; i++)
		{
			laps[i] = new LapRecord();
		}
		totalTime = 0f;
		standing = 0;
		finished = false;
	}

	/// <summary>
	/// Takes the car's time and standing when the race stops for it.
	/// </summary>
	public void UpdateResult(WMCar car)
	{
		totalTime = car.totalTime;
		standing = car.standing;
		finished = car.RaceFinished;
	}
}
