// plain stand-in for the Unity engine: a camera that renders nothing
namespace UnityEngine {
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		// the first active camera tagged MainCamera
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag ("MainCamera");
				return (g == null) ? null : g.GetComponent<Camera> ();
			}
		}
	}
}
