// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// Input (keys, mouse, touches, acceleration, axes); the player sets keys and acceleration through the Set* methods.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Input
	{
		static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		static readonly Dictionary<KeyCode, int> s_DownFrame = new Dictionary<KeyCode, int>();
		static readonly Dictionary<KeyCode, int> s_UpFrame = new Dictionary<KeyCode, int>();
		static readonly Touch[] s_Touches = new Touch[0];
		static Vector3 s_Acceleration = new Vector3(0f, 0f, -1f);
		static bool s_MultiTouch = true;

		public static Vector3 acceleration { get { return s_Acceleration; } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static bool multiTouchEnabled { get { return s_MultiTouch; } set { s_MultiTouch = value; } }
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static Touch GetTouch(int index) { return s_Touches[index]; }

		public static float GetAxis(string axisName) { return 0f; }

		public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { int f; return s_DownFrame.TryGetValue(key, out f) && f == Time.s_FrameCount; }
		public static bool GetKeyUp(KeyCode key) { int f; return s_UpFrame.TryGetValue(key, out f) && f == Time.s_FrameCount; }

		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

		// ---- set by the host (player and tests) ----

		// GetKey is true while down; GetKeyDown/GetKeyUp are true during the next frame after the change.
		public static void SetKey(KeyCode key, bool down)
		{
			if (down == s_Keys.Contains(key)) return;
			if (down)
			{
				s_Keys.Add(key);
				s_DownFrame[key] = Time.s_FrameCount + 1;
			}
			else
			{
				s_Keys.Remove(key);
				s_UpFrame[key] = Time.s_FrameCount + 1;
			}
		}

		public static void SetAcceleration(Vector3 acceleration) { s_Acceleration = acceleration; }

		internal static void Reset()
		{
			s_Keys.Clear();
			s_DownFrame.Clear();
			s_UpFrame.Clear();
			s_Acceleration = new Vector3(0f, 0f, -1f);
			s_MultiTouch = true;
		}
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public struct Touch
	{
		int m_FingerId;
		Vector2 m_Position;
		Vector2 m_PositionDelta;
		TouchPhase m_Phase;

		public int fingerId { get { return m_FingerId; } }
		public Vector2 position { get { return m_Position; } }
		public Vector2 deltaPosition { get { return m_PositionDelta; } }
		public TouchPhase phase { get { return m_Phase; } }
	}

	// The keys the game reads.
	public enum KeyCode
	{
		Escape = 27,
		A = 97, D = 100, S = 115, W = 119,
		Mouse0 = 323
	}
}
