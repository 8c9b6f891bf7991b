using System;
using UnityEngine;

/// <summary>
/// The award race being run: the day's entry from the server and its rivals, ranked players the
/// server sends (ResponseAIInfo), read by the loading screen and raced against.
/// </summary>
public static class AwardRankManager
{
	public static EntityAwardRank CurrentEntity;

	public static ResponseAIInfo CurrentAIInfo;

	/// <summary>
	/// Asks the server for the entry's rivals, then starts the award race on the entry's track,
	/// laps and direction, with the player's car against one car per rival.
	/// </summary>
	public static void StartRace(EntityAwardRank entity)
	{
		OnlineController.Instance.QueryAIInfo(entity.matchId.Value, delegate(ResponseAIInfo response) {
			CurrentEntity = entity;
			CurrentAIInfo = response;
			SceneConstant.isAwardRank = true;

			VehicleInfo vehicle = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
			LevelConfig config = RaceConfig.GetLevelConfig(LevelInfoManager.GetLevelInfoByLevelId(entity.levelId.Value), vehicle);
			config.circles = entity.trackLap.Value;
			config.reverse = entity.trackDir.Value != 0;
			config.aiVehicles = new VehicleInfo[response.aiList.Count];
			for (int i = 0; i < config.aiVehicles.Length; i++) {
				AIInfoMatch ai = response.GetAIInfoMatchById(i);
				CarInfo car = CarInfoManager.GetCarInfoById(ai.CarId);
				VehicleInfo rival = new VehicleInfo(false, ai.RoleInfo.Name, "", car);
				rival.paintInfo = Array.Find(car.PaintArray, p => p.Id == ai.PaintId) ?? rival.paintInfo;
				rival.aiInfo = ai;
				rival.engineData = new WMCar_EngineData(ai.MaxSpeed, ai.Accele);
				config.aiVehicles[i] = rival;
			}
			RaceGhostManager.StartNornalLevel(config, vehicle, 1, true);
		});
	}
}
