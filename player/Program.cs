using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start of the game on this machine: `dotnet run --project player [--data DIR] [--scene NAME] [--log] [commands-file]`.
/// Commands come from the file, else from standard input, one a line.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string file = null, scene = Scenes.First;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data" && i + 1 < args.Length) EngineHost.DataPath = args[++i];
			else if (args[i] == "--scene" && i + 1 < args.Length) scene = args[++i];
			else if (args[i] == "--log") EngineHost.Log = s => Console.WriteLine("  log: " + s);
			else file = args[i];
		}
		EngineHost.SceneLoaded += name => Console.WriteLine("== scene " + name);
		GamePlayer.RegisterAll();
		GamePlayer.Start(scene);
		Console.WriteLine(GamePlayer.Help);
		TextReader input = file != null ? File.OpenText(file) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null)
		{
			if (file != null) Console.WriteLine("> " + line);
			if (!GamePlayer.Execute(line, Console.Out)) break;
		}
		return 0;
	}
}
