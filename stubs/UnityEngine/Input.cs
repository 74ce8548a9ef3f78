// plain stand-in for the Unity engine: the keys and axes that the host sets
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		// down for the next frame only
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains (key);
		}

		public static float GetAxis (string name) {
			return axes.TryGetValue (name, out float v) ? v : 0;
		}
	}
}
