// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// Input (keys, mouse, touches, acceleration, axes), set from outside by the player through the Set* methods.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Input
	{
		static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		static readonly Dictionary<KeyCode, int> s_DownFrame = new Dictionary<KeyCode, int>();
		static readonly Dictionary<KeyCode, int> s_UpFrame = new Dictionary<KeyCode, int>();
		static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static Touch[] s_Touches = new Touch[0];
		static Vector3 s_Acceleration;
		static Vector3 s_MousePosition;
		static bool s_MultiTouch = true;

		public static Vector3 acceleration { get { return s_Acceleration; } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static bool multiTouchEnabled { get { return s_MultiTouch; } set { s_MultiTouch = value; } }
		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static bool anyKey { get { return s_Keys.Count > 0; } }

		public static Touch GetTouch(int index) { return s_Touches[index]; }

		public static float GetAxis(string axisName)
		{
			float v;
			return s_Axes.TryGetValue(axisName, out v) ? v : 0f;
		}
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }

		public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { int f; return s_DownFrame.TryGetValue(key, out f) && f == Time.s_FrameCount; }
		public static bool GetKeyUp(KeyCode key) { int f; return s_UpFrame.TryGetValue(key, out f) && f == Time.s_FrameCount; }

		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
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

		// The touches stay as given until the next call (no arguments: no touch).
		public static void SetTouches(params Touch[] touches) { s_Touches = touches == null ? new Touch[0] : (Touch[])touches.Clone(); }

		public static void SetMouse(Vector3 position, bool button0Down)
		{
			s_MousePosition = position;
			SetKey(KeyCode.Mouse0, button0Down);
		}

		public static void SetAxis(string name, float value) { s_Axes[name] = value; }

		internal static void Reset()
		{
			s_Keys.Clear();
			s_DownFrame.Clear();
			s_UpFrame.Clear();
			s_Axes.Clear();
			s_Touches = new Touch[0];
			s_Acceleration = Vector3.zero;
			s_MousePosition = Vector3.zero;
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
		float m_TimeDelta;
		int m_TapCount;
		TouchPhase m_Phase;

		public Touch(int fingerId, Vector2 position, Vector2 deltaPosition, TouchPhase phase)
		{
			m_FingerId = fingerId;
			m_Position = position;
			m_PositionDelta = deltaPosition;
			m_TimeDelta = 0f;
			m_TapCount = 1;
			m_Phase = phase;
		}

		public int fingerId { get { return m_FingerId; } }
		public Vector2 position { get { return m_Position; } }
		public Vector2 deltaPosition { get { return m_PositionDelta; } }
		public float deltaTime { get { return m_TimeDelta; } }
		public int tapCount { get { return m_TapCount; } }
		public TouchPhase phase { get { return m_Phase; } }
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Clear = 12,
		Return = 13,
		Pause = 19,
		Escape = 27,
		Space = 32,
		Exclaim = 33,
		DoubleQuote = 34,
		Hash = 35,
		Dollar = 36,
		Ampersand = 38,
		Quote = 39,
		LeftParen = 40,
		RightParen = 41,
		Asterisk = 42,
		Plus = 43,
		Comma = 44,
		Minus = 45,
		Period = 46,
		Slash = 47,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
		Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		Colon = 58,
		Semicolon = 59,
		Less = 60,
		Equals = 61,
		Greater = 62,
		Question = 63,
		At = 64,
		LeftBracket = 91,
		Backslash = 92,
		RightBracket = 93,
		Caret = 94,
		Underscore = 95,
		BackQuote = 96,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127,
		Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260,
		Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265,
		KeypadEnter = 271,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Insert = 277,
		Home = 278,
		End = 279,
		PageUp = 280,
		PageDown = 281,
		F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		RightAlt = 307,
		LeftAlt = 308,
		Menu = 319,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329
	}
}
