using UnityEngine;

/// <summary>
/// Builds a race from a level: its laps and its AI rivals. A race runs five rivals in the player's
/// car model: one hard, two mid and two low (WMCar.CarType), their top speeds set against the
/// player's car; a time trial is driven alone.
/// </summary>
public static class RaceConfig
{
	public const int AI_COUNT = 5;

	/// <summary>
	/// Strength group (WMCar.CarType) and pacing of each rival.
	/// </summary>
	private static readonly int[] AI_GROUPS = { 2, 1, 1, 0, 0 };
	private static readonly string[] AI_RHYTHMS = { "Lead", "Surpass", "Surpass", "Stale", "Stale" };

	/// <summary>
	/// Top speed of each group (low, mid, hard) against the player's car.
	/// </summary>
	private static readonly float[] GROUP_SPEED = { 0.9f, 0.95f, 1f };

	private const int AI_ROTATE = 5;
	private const int AI_N2O = 2;

	public static LevelConfig GetLevelConfig(LevelInfo levelInfo, VehicleInfo vehicle)
	{
		LevelConfig config = new LevelConfig();
		config.levelInfo = levelInfo;
		config.vehicle = vehicle;
		config.circles = Mathf.Clamp(levelInfo.RoundAmount, 1, RaceRegister.LAPS_MAX);
		config.reverse = levelInfo.IsReverse;
		bool alone = levelInfo.RaceType.Id == (int)LevelTypeConfig.LevelType.TimeTrial;
		config.aiVehicles = new VehicleInfo[alone ? 0 : AI_COUNT];
		CarInfo car = vehicle.carInfo;
		for (int i = 0; i < config.aiVehicles.Length; i++)
		{
			int group = AI_GROUPS[i];
			AIInfo ai = new AIInfo(car.Id, vehicle.paintInfo.Id, group, AI_ROTATE, AI_N2O, AI_RHYTHMS[i], 1, 1, 1, (int)(car.CurrentMaxSpeed * GROUP_SPEED[group]), (int)vehicle.engineData.accel100);
			VehicleInfo vi = new VehicleInfo(false, RoleInfoData.datas[i].Name, "", car);
			vi.aiInfo = ai;
			vi.engineData = new WMCar_EngineData(ai.MaxSpeed, ai.Accele);
			config.aiVehicles[i] = vi;
		}
		return config;
	}
}
