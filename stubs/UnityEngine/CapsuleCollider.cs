// plain stand-in for the Unity engine: a capsule collider, taken as a sphere
namespace UnityEngine {
	public class CapsuleCollider : Collider {
	}
}
