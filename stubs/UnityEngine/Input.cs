// Stand-in for the Unity engine's input: keys, mouse button 0 and touches, as the host sets them for a frame.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode {
		A, B, C, F, P, Space, Escape
	}

	public enum TouchPhase {
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// Positions count from the bottom-left of the screen.
	public static class Input {
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
		public static bool mouse, lastMouse;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return !keys.Contains(key) && lastKeys.Contains(key); }
		public static bool GetMouseButton (int button) { return button == 0 && mouse; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouse && !lastMouse; }

		public static bool anyKeyDown {
			get { return !keys.IsSubsetOf(lastKeys) || GetMouseButtonDown(0); }
		}
	}
}
