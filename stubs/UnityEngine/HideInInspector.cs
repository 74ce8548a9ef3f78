// plain stand-in for the Unity engine: a field the Inspector does not show
namespace UnityEngine {
	public class HideInInspector : System.Attribute {
	}
}
