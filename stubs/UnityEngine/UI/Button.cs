// plain stand-in for the Unity engine: a UI button, whose onClick the host's click runs
namespace UnityEngine.UI {
	public class Button : Behaviour {
		public bool interactable = true;
		public System.Action onClick;

		public Image image { get { return GetComponent<Image> (); } }
	}
}
