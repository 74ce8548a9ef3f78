// plain stand-in for Standard Assets' cross-platform input: reads the engine's axes
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		public static float GetAxis (string name) {
			return Input.GetAxis (name);
		}
	}
}
