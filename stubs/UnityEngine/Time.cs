// plain stand-in for the Unity engine: game time, which the frame loop moves on by timeScale
namespace UnityEngine {
	public static class Time {
		public static float time, deltaTime;
		public static float timeScale = 1;
	}
}
