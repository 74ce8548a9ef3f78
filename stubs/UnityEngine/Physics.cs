// plain stand-in for the Unity engine: line casts against the colliders, taken as spheres
namespace UnityEngine {
	public static class Physics {
		// hits non-trigger colliders on the mask's layers that the line does not start inside
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) {
			hitInfo = new RaycastHit ();
			bool hit = false;
			float length = Vector3.Distance (start, end), nearest = length;
			Vector3 direction = (end - start) / length;
			foreach (Collider k in Object.FindObjectsOfType<Collider> ())
				if (k.enabled && !k.isTrigger && (layerMask & (1 << k.gameObject.layer)) != 0) {
					Vector3 m = start - k.transform.position;
					float b = Vector3.Dot (m, direction), inside = Vector3.Dot (m, m) - k.radius * k.radius;
					if (inside <= 0 || b * b < inside) continue;
					float t = -b - (float)System.Math.Sqrt (b * b - inside);
					if (t >= 0 && t <= nearest) {
						nearest = t;
						hitInfo.point = start + direction * t;
						hit = true;
					}
				}
			return hit;
		}
	}
}
