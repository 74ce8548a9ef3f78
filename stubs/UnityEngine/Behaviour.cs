// plain stand-in for the Unity engine: a component that can be turned off
namespace UnityEngine {
	public class Behaviour : Component {
		public bool enabled = true;
	}
}
