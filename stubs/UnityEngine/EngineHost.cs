// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// EngineHost is the stand-in's host interface, used only by the player and the tests (not part of Unity).
// It registers scenes and Resources, loads scenes, steps frames and reads the scene.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class EngineHost
	{
		static string s_DataPath = Path.Combine(AppContext.BaseDirectory, "PlayerData");

		// Receives every Debug.Log/LogWarning/LogError/LogException text (null = silent).
		public static Action<string> Log;

		// Called with the scene name after a scene has been built and its objects have had Awake/OnEnable.
		public static Action<string> SceneLoaded;

		// Folder of Application.persistentDataPath (PlayerPrefs.json); changing it makes PlayerPrefs reload from there.
		public static string DataPath
		{
			get { return s_DataPath; }
			set
			{
				s_DataPath = value;
				PlayerPrefs.ForgetCache();
			}
		}

		public static string ActiveScene { get { return Engine.activeScene; } }

		// Set by Application.Quit.
		public static bool QuitRequested { get { return Engine.quitRequested; } }

		// Back to a fresh engine: no objects, scenes, resources, invokes, coroutines, input; time 0;
		// PlayerPrefs reloaded lazily from DataPath; default frame rate.
		public static void Reset()
		{
			Engine.Reset();
			Time.Reset();
			Input.Reset();
			PlayerPrefs.ForgetCache();
			Application.s_TargetFrameRate = -1;
		}

		// build creates the scene's GameObjects; their Awake/OnEnable run after build returns.
		public static void RegisterScene(string name, Action build)
		{
			if (name == null) throw new ArgumentNullException("name");
			if (build == null) throw new ArgumentNullException("build");
			Engine.scenes[name] = build;
		}

		// build runs once, on the first Resources.Load(path); objects it creates are assets (not in the scene).
		public static void RegisterResource(string path, Func<Object> build)
		{
			if (path == null) throw new ArgumentNullException("path");
			if (build == null) throw new ArgumentNullException("build");
			Engine.resourceBuilders[path] = build;
			Engine.resources.Remove(path);
		}

		// Loads a registered scene now: destroys the scene objects not kept by DontDestroyOnLoad, builds the
		// new scene, runs Awake/OnEnable, then calls SceneLoaded. Throws for an unknown name.
		public static void LoadScene(string name) { Engine.LoadScene(name); }

		// One frame: time; Start; FixedUpdate + physics in fixed steps; Update; Invoke and coroutines;
		// LateUpdate; deferred Destroy; then a pending Application.LoadLevel.
		public static void Step(float dt) { Engine.Step(dt); }

		// Steps frames of dt until that much unscaled time has passed.
		public static void Run(float seconds, float dt = 1f / 30f)
		{
			if (dt <= 0f) throw new ArgumentOutOfRangeException("dt");
			double end = Time.s_RealTime + seconds;
			while (Time.s_RealTime < end - 1e-6)
				Step((float)Math.Min(dt, end - Time.s_RealTime));
		}

		// All live scene objects, active or not.
		public static IEnumerable<GameObject> SceneObjects
		{
			get
			{
				List<GameObject> list = new List<GameObject>();
				foreach (GameObject go in Engine.sceneObjects)
					if (!go.m_Destroyed) list.Add(go);
				return list;
			}
		}
	}
}
