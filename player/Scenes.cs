using System;
using UnityEngine;

/// <summary>
/// The splash scenes: the game's first scene with Welcome, and the other splash, Logo, with the
/// scene it loads. The menus' and the race's scenes are in MenuScenes and RaceScenes.
/// </summary>
public static class Scenes
{
	/// <summary>The game's first scene (the splash).</summary>
	public const string First = Constant.SCENE_NAME_PRELOAD;

	/// <summary>The scene of the other splash, started with the player's --scene option.</summary>
	public const string Logo = "LogoScene";

	public static void Register()
	{
		EngineHost.RegisterScene(First, Splash);
		EngineHost.RegisterScene(Logo, () => new GameObject("Logo").AddComponent<Logo>());
		// Logo's next scene: nothing of it is in the code.
		EngineHost.RegisterScene("TestScene", () => MenuScenes.UiRoot());
	}

	static void Splash()
	{
		GameObject panel = MenuScenes.UiRoot();
		Welcome welcome = Binder.Add<Welcome>(Binder.Child(panel.transform, "Welcome"));
		welcome.imageMore.material = new Material(Shader.Find("Unlit/Transparent Colored"));
		welcome.eight.SetActive(false);
	}
}
