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
			bool goOn = true;
			try { goOn = GamePlayer.Execute(line, Console.Out); }
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.WriteLine(GamePlayer.Help);
			}
			if (!goOn) break;
		}
		return 0;
	}
}
