// plain stand-in for the Unity engine: a UI picture
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public float fillAmount = 1;
		public Sprite sprite;
	}
}
