// plain stand-in for the Unity engine: the master volume
namespace UnityEngine {
	public static class AudioListener {
		public static float volume = 1;
	}
}
