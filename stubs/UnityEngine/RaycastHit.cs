// plain stand-in for the Unity engine: where a line cast hit
namespace UnityEngine {
	public struct RaycastHit {
		public Vector3 point;
	}
}
