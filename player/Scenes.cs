using System;
using UnityEngine;

/// <summary>
/// The scenes the code loads, built as the engine would load them: a camera, the NGUI root the
/// views hang under (tagged PanelRoot) and the game's objects with their serialized fields bound.
/// </summary>
public static class Scenes
{
	/// <summary>The game's first scene (the splash).</summary>
	public const string First = "PreloadScene";

	public static void Register()
	{
		EngineHost.RegisterScene(First, () => UIRoot());
	}

	/// <summary>The camera and NGUI root every menu scene has; returns the PanelRoot.</summary>
	static GameObject UIRoot()
	{
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		camera.tag = "MainCamera";
		GameObject root = new GameObject("UI Root");
		GameObject panel = Binder.Child(root.transform, "PanelRoot");
		panel.tag = "PanelRoot";
		panel.AddComponent<UIPanel>();
		return panel;
	}
}
