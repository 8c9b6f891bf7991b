using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a new game on this machine: engine reset, empty PlayerPrefs, scenes registered.</summary>
public static class TestGame
{
	/// <summary>A first run: a new empty data folder and an empty game server.</summary>
	public static void Fresh()
	{
		EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		GameServer.Reset();
		Restart();
	}

	/// <summary>A later run of the same player: the engine starts again, the data folder stays.</summary>
	public static void Restart()
	{
		EngineHost.Reset();
		// The game's statics that the tests change start anew, as in a new process.
		PlatformUtil.Instance = new PhonePlatform();
		SceneConstant.isAwardRank = false;
		PanMainView.entry = 0;
		GameSettings.isLoaded = false;
		AdController.instance = new AdController();
		// An exception in the game's code fails the test (the engine would only log it).
		EngineHost.Log = s => { if (s.StartsWith("Exception: ")) throw new Xunit.Sdk.XunitException(s); };
		GamePlayer.RegisterAll();
	}

	/// <summary>Runs typed commands through the player and returns what it printed.</summary>
	public static string Play(params string[] commands)
	{
		var output = new StringWriter();
		foreach (string c in commands) GamePlayer.Execute(c, output);
		return output.ToString();
	}
}
