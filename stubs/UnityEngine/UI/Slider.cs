// plain stand-in for the Unity engine: a UI slider
namespace UnityEngine.UI {
	public class Slider : Behaviour {
		public float value;
	}
}
