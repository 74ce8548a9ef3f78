// plain stand-in for the Unity engine: a named sound with nothing in it
namespace UnityEngine {
	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}
}
