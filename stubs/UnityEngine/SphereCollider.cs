// plain stand-in for the Unity engine: a sphere collider
namespace UnityEngine {
	public class SphereCollider : Collider {
	}
}
