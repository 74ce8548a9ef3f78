// plain stand-in for the Unity engine: a collider, taken as a sphere around its object
namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
	}
}
