// plain stand-in for the Unity engine: a named picture with nothing in it
namespace UnityEngine {
	public class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}
}
