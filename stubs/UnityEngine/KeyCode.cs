// plain stand-in for the Unity engine: the keys the scripts ask for
namespace UnityEngine {
	public enum KeyCode {
		Escape
	}
}
