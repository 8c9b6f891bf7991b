// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// Time, Application, Screen, Debug and Resources.
using System;

namespace UnityEngine
{
	// Time advances only through EngineHost.Step.
	public sealed class Time
	{
		internal static double s_Time;
		internal static double s_FixedTime;
		internal static double s_RealTime;
		internal static double s_FixedAccumulator;
		internal static float s_DeltaTime;
		internal static float s_UnscaledDeltaTime;
		internal const float FixedDeltaTime = 0.02f;
		internal static float s_TimeScale = 1f;
		internal static int s_FrameCount;
		internal static bool s_InFixed;

		public static float time { get { return (float)(s_InFixed ? s_FixedTime : s_Time); } }
		public static float deltaTime { get { return s_InFixed ? FixedDeltaTime : s_DeltaTime; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
		public static float realtimeSinceStartup { get { return (float)s_RealTime; } }
		public static float timeScale
		{
			get { return s_TimeScale; }
			set
			{
				// Values above 100 are accepted here, despite the message. Unity rejects a
				// timeScale above 100.
				if (value < 0f || float.IsNaN(value)) { Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); return; }
				s_TimeScale = value;
			}
		}

		internal static void BeginFrame(float dt)
		{
			s_FrameCount++;
			s_UnscaledDeltaTime = dt;
			s_RealTime += dt;
			s_DeltaTime = dt * s_TimeScale;
			s_Time += s_DeltaTime;
		}

		internal static void Reset()
		{
			s_Time = s_FixedTime = s_RealTime = s_FixedAccumulator = 0;
			s_DeltaTime = s_UnscaledDeltaTime = 0f;
			s_TimeScale = 1f;
			s_FrameCount = 0;
			s_InFixed = false;
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10
	}

	public sealed class Application
	{
		internal static int s_TargetFrameRate = -1;

		/// <summary>
		/// Android is a fixed value here. Unity reports the platform that is actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static string loadedLevelName { get { return Engine.activeScene; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate { get { return s_TargetFrameRate; } set { s_TargetFrameRate = value; } }
		public static string persistentDataPath { get { return EngineHost.DataPath; } }

		public static void Quit() { Engine.quitRequested = true; }

		// Loads the registered scene at the end of the current frame (at once outside a frame).
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
	}

	public sealed class Screen
	{
		/// <summary>
		/// The size is fixed at 1920 by 1080. Unity reports the real window or display size.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	// Hands its text to EngineHost.Log (null = silent).
	public sealed class Debug
	{
		static void Write(string text)
		{
			Action<string> log = EngineHost.Log;
			if (log != null) log(text);
		}

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Write(Text(message)); }
		public static void LogError(object message) { Write("Error: " + Text(message)); }
		public static void LogException(Exception exception) { Write("Exception: " + exception); }
	}

	// Served by EngineHost.RegisterResource.
	public sealed class Resources
	{
		public static Object Load(string path) { return Engine.LoadResource(path); }
	}
}
