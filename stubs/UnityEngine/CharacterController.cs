// plain stand-in for the Unity engine: moves its object and stands it on the ground plane y = 0
namespace UnityEngine {
	public class CharacterController : Collider {
		public bool isGrounded { get; private set; }

		public void Move (Vector3 motion) {
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}
}
