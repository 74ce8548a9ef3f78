// plain stand-in for the Unity engine: a plain projection onto an 800 x 600 screen
namespace UnityEngine {
	public static class RectTransformUtility {
		public static Vector2 WorldToScreenPoint (Camera cam, Vector3 worldPoint) {
			Vector3 p = Quaternion.Inverse (cam.transform.rotation) * (worldPoint - cam.transform.position);
			float depth = System.Math.Max (p.z, 0.01f);
			return new Vector2 (400 + p.x / depth * 400, 300 + p.y / depth * 400);
		}
	}
}
