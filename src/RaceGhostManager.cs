using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts races and keeps their recordings: a normal race records every car each frame (PBData),
/// and a replay (StartReplay) runs the race scene again with ghost cars playing those frames.
/// </summary>
public static class RaceGhostManager
{
	/// <summary>
	/// The race scene.
	/// </summary>
	public const string SCENE_NAME_RACE = "RaceScene";

	private class Frame
	{
		public float time;
		public PBData[] cars;
		public float driftNitro;
		public float stockNitro;
		public float coolTime;
	}

	public static LevelInfo currentLevelInfo;

	public static EnvCameraManager envCameraManager;

	/// <summary>
	/// The replayed player's nitro gauges: drift progress 0..1, stock burn left, stock cool time.
	/// </summary>
	public static float DriftNitroProgress;

	public static float StockNitroProgress;

	public static float NitroCoolTime;

	/// <summary>
	/// Race time of the replay now.
	/// </summary>
	public static float TotalTime;

	private static List<Frame> recording;

	private static List<Frame> replay;

	private static float[] circleTimes = new float[RaceRegister.LAPS_MAX];

	private static float startTime;

	private static int frameIndex;

	/// <summary>
	/// A recorded race can be replayed.
	/// </summary>
	public static bool HasReplay
	{
		get { return replay != null; }
	}

	/// <summary>
	/// Lap time of the recorded player's lap.
	/// </summary>
	public static float GetCircleTime(int lap)
	{
		return circleTimes[lap];
	}

	/// <summary>
	/// Opens the race scene, after the loading screen, for a normal race of the level with the
	/// player's vehicle. Callers pass mode 1 and record true; every normal race is recorded.
	/// </summary>
	public static void StartNornalLevel(LevelConfig config, VehicleInfo vehicle, int mode, bool record)
	{
		config.vehicle = vehicle;
		RaceManager.levelConfig = config;
		RaceManager.IsNormal = true;
		RaceManager.AfterGame = false;
		RaceManager.isFinish = false;
		currentLevelInfo = config.levelInfo;
		LevelInfoManager.SetSelectedLevelInfo(config.levelInfo.Id);
		Constant.ReplaceSceneWithLoading(Application.loadedLevelName, SCENE_NAME_RACE);
	}

	/// <summary>
	/// Replays the last recorded race after the game.
	/// </summary>
	public static void StartReplay()
	{
		RaceManager.IsNormal = false;
		RaceManager.AfterGame = true;
		RaceManager.isFinish = false;
		Constant.ReplaceSceneWithLoading(Application.loadedLevelName, SCENE_NAME_RACE);
	}

	/// <summary>
	/// The race starts: recording (normal race) or playback (replay) from now.
	/// </summary>
	public static void Begin(RaceManager mgr)
	{
		startTime = Time.time;
		TotalTime = 0f;
		frameIndex = 0;
		if (RaceManager.IsNormal)
		{
			recording = new List<Frame>();
		}
	}

	public static void RecordFrame(RaceManager mgr)
	{
		Frame frame = new Frame();
		frame.time = Time.time - startTime;
		frame.cars = new PBData[mgr.PlayerCount];
		foreach (WMCar car in mgr.cars)
		{
			frame.cars[car.carId] = PBData.Record(car);
		}
		WMCar racer = mgr.racer;
		frame.driftNitro = racer.driftNitro != null ? racer.driftNitro.GetProgress() : 0f;
		frame.stockNitro = racer.stockNitro.currentProgress;
		frame.coolTime = racer.stockNitro.currentCoolTime;
		recording.Add(frame);
	}

	/// <summary>
	/// The player's race ended: its recording becomes the replay.
	/// </summary>
	public static void End(RaceManager mgr)
	{
		RecordFrame(mgr);
		replay = recording;
		recording = null;
		for (int i = 0; i < circleTimes.Length; i++)
		{
			circleTimes[i] = mgr.racer.timeRecords[i];
		}
	}

	/// <summary>
	/// Puts each ghost at its recorded frame for the replay's time now.
	/// </summary>
	public static void PlayFrame(RaceManager mgr)
	{
		TotalTime = Time.time - startTime;
		while (frameIndex < replay.Count - 1 && replay[frameIndex + 1].time <= TotalTime)
		{
			frameIndex++;
		}
		Frame frame = replay[frameIndex];
		foreach (WMCar car in mgr.cars)
		{
			((WMCar_Ghost)car).SetCarPBdata(frame.cars[car.carId], car.IsAutoDriver);
		}
		DriftNitroProgress = frame.driftNitro;
		StockNitroProgress = frame.stockNitro;
		NitroCoolTime = frame.coolTime;
	}
}
