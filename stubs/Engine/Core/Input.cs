// Stand-in for the Unity engine: Input (keys, mouse, touches fed by the host), Touch, TouchPhase, KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Phase of a finger touch.</summary>
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	/// <summary>One finger on the screen.</summary>
	public struct Touch
	{
		/// <summary>
		/// Only position, deltaPosition and phase exist here; Unity's Touch also carries fingerId,
		/// tapCount and more.
		/// </summary>
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>Keyboard keys and mouse buttons.</summary>
	public enum KeyCode
	{
		/// <summary>
		/// A subset of Unity's key codes, with the same numbers; keys not listed cannot be set or
		/// queried.
		/// </summary>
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
		Percent = 37,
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
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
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
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		G = 103,
		H = 104,
		I = 105,
		J = 106,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		P = 112,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		U = 117,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		Delete = 127,
		Keypad0 = 256,
		Keypad1 = 257,
		Keypad2 = 258,
		Keypad3 = 259,
		Keypad4 = 260,
		Keypad5 = 261,
		Keypad6 = 262,
		Keypad7 = 263,
		Keypad8 = 264,
		Keypad9 = 265,
		KeypadPeriod = 266,
		KeypadDivide = 267,
		KeypadMultiply = 268,
		KeypadMinus = 269,
		KeypadPlus = 270,
		KeypadEnter = 271,
		KeypadEquals = 272,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Insert = 277,
		Home = 278,
		End = 279,
		PageUp = 280,
		PageDown = 281,
		F1 = 282,
		F2 = 283,
		F3 = 284,
		F4 = 285,
		F5 = 286,
		F6 = 287,
		F7 = 288,
		F8 = 289,
		F9 = 290,
		F10 = 291,
		F11 = 292,
		F12 = 293,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		RightAlt = 307,
		LeftAlt = 308,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325
	}

	/// <summary>Input state of the current frame: changes the host makes between frames show at the next frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		static readonly List<KeyValuePair<KeyCode, bool>> s_Pending = new List<KeyValuePair<KeyCode, bool>>();
		static readonly List<KeyCode> s_ReleaseAfter = new List<KeyCode>();
		internal static Touch[] s_Touches = new Touch[0];
		internal static Vector3 s_MousePosition;

		/// <summary>Host: a key or mouse button (Mouse0..Mouse2) goes down or up from the next frame.</summary>
		internal static void Set(KeyCode key, bool down) { s_Pending.Add(new KeyValuePair<KeyCode, bool>(key, down)); }

		/// <summary>Host: down for the next frame, up the frame after.</summary>
		internal static void Press(KeyCode key)
		{
			Set(key, true);
			s_ReleaseAfter.Add(key);
		}

		internal static void BeginFrame()
		{
			s_Down.Clear();
			s_Up.Clear();
			foreach (KeyValuePair<KeyCode, bool> p in s_Pending)
			{
				if (p.Value)
				{
					if (s_Held.Add(p.Key)) s_Down.Add(p.Key);
				}
				else if (s_Held.Remove(p.Key)) s_Up.Add(p.Key);
			}
			s_Pending.Clear();
			foreach (KeyCode k in s_ReleaseAfter) s_Pending.Add(new KeyValuePair<KeyCode, bool>(k, false));
			s_ReleaseAfter.Clear();
		}

		internal static void Reset()
		{
			s_Held.Clear();
			s_Down.Clear();
			s_Up.Clear();
			s_Pending.Clear();
			s_ReleaseAfter.Clear();
			s_Touches = new Touch[0];
			s_MousePosition = Vector3.zero;
		}

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }

		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

		static KeyCode MouseKey(int button) { return (KeyCode)((int)KeyCode.Mouse0 + button); }

		public static bool GetMouseButton(int button) { return s_Held.Contains(MouseKey(button)); }

		public static Vector3 mousePosition { get { return s_MousePosition; } }

		public static int touchCount { get { return s_Touches.Length; } }

		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }

		public static Touch GetTouch(int index) { return s_Touches[index]; }

		public static Vector3 acceleration { get; internal set; }
	}
}
