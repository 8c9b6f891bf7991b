using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The engine's part of a run: registers the scenes and prefabs, loads the first scene, steps the
/// loop and carries out typed commands, as the phone's touches and tilts would.
/// </summary>
public static class GamePlayer
{
	/// <summary>Frame time of the loop (30 frames a second).</summary>
	public const float Frame = 1f / 30f;

	public const string Help =
		"commands: click <object> | press <object> | release <object> | tilt <x> | key <KeyCode> [down|up] | wait <seconds> | screen | quit";

	public static void RegisterAll()
	{
		Scenes.Register();
		Prefabs.Register();
		MenuScenes.Register();
		RaceScenes.Register();
		OnlinePrefabs.Register();
	}

	/// <summary>Loads the game's first scene (or the one given) and steps its first frame.</summary>
	public static void Start(string scene = Scenes.First)
	{
		EngineHost.LoadScene(scene);
		EngineHost.Step(Frame);
	}

	/// <summary>Runs one typed command; returns false when the player should stop.</summary>
	public static bool Execute(string line, TextWriter output)
	{
		string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string arg = words.Length > 1 ? string.Join(" ", words.Skip(1)) : null;
		switch (words[0].ToLowerInvariant())
		{
			case "quit":
				return false;
			case "screen":
				output.Write(Screen());
				return true;
			case "wait":
				EngineHost.Run(Number(arg), Frame);
				break;
			case "tilt":
				Input.SetAcceleration(new Vector3(Number(arg), 0f, -1f));
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
				string how = words.Length > 2 ? words[2].ToLowerInvariant() : "tap";
				if (how != "up") Input.SetKey(key, true);
				if (how == "tap") { EngineHost.Step(Frame); Input.SetKey(key, false); }
				if (how == "up") Input.SetKey(key, false);
				break;
			case "click":
			case "press":
			case "release":
				GameObject go = Find(arg);
				if (go == null) { output.WriteLine("no active object named " + arg); return true; }
				if (words[0] == "click") UICamera.Click(go);
				else UICamera.Press(go, words[0] == "press");
				break;
			default:
				output.WriteLine(Help);
				return true;
		}
		EngineHost.Step(Frame);
		return !EngineHost.QuitRequested;
	}

	/// <summary>
	/// Finds an active object by name or path; a button (as `screen` lists them) before any other,
	/// and the last one created (the top-most view) first.
	/// </summary>
	public static GameObject Find(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		var found = EngineHost.SceneObjects.Where(o => o.activeInHierarchy && (o.name == name || Path(o).EndsWith("/" + name))).ToList();
		return found.LastOrDefault(IsButton) ?? found.LastOrDefault();
	}

	/// <summary>What a person would see: the scene, the active labels and gauges, and the buttons with their text.</summary>
	public static string Screen()
	{
		var sb = new StringBuilder();
		sb.AppendLine("scene: " + EngineHost.ActiveScene);
		foreach (GameObject o in EngineHost.SceneObjects.Where(o => o.activeInHierarchy))
		{
			if (IsButton(o))
			{
				UILabel label = o.GetComponentInChildren<UILabel>();
				sb.AppendLine("  [" + o.name + "]" + (label != null && label.text != null ? " " + label.text : ""));
			}
			else
			{
				UILabel label = o.GetComponent<UILabel>();
				if (label != null && label.enabled && !string.IsNullOrEmpty(label.text) && !InButton(o))
					sb.AppendLine("  " + o.name + ": " + label.text);
				UISlider slider = o.GetComponent<UISlider>();
				if (slider != null) sb.AppendLine("  " + o.name + ": " + Mathf.RoundToInt(slider.value * 100f) + "%");
			}
		}
		return sb.ToString();
	}

	static bool IsButton(GameObject o)
	{
		return o.GetComponent<UIEventListener>() != null || o.GetComponent<UIButtonMessage>() != null || o.GetComponent<UIButton>() != null;
	}

	static bool InButton(GameObject o)
	{
		for (Transform t = o.transform.parent; t != null; t = t.parent)
			if (IsButton(t.gameObject)) return true;
		return false;
	}

	static string Path(GameObject o)
	{
		string p = o.name;
		for (Transform t = o.transform.parent; t != null; t = t.parent) p = t.name + "/" + p;
		return "/" + p;
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
