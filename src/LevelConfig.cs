using UnityEngine;

/// <summary>
/// What a race is run with: the level, the player's vehicle, the laps, the direction and the AI
/// vehicles.
/// </summary>
public class LevelConfig
{
	public LevelInfo levelInfo;

	public VehicleInfo vehicle;

	public int circles;

	public bool reverse;

	public VehicleInfo[] aiVehicles;
}
