// plain stand-in for the Unity engine: a scene that loads over a few frames
namespace UnityEngine {
	public class AsyncOperation {
		internal int scene;
		public float progress;
		public bool isDone;
	}
}
