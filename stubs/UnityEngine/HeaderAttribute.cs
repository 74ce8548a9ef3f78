// plain stand-in for the Unity engine: a heading in the Inspector
namespace UnityEngine {
	public class HeaderAttribute : System.Attribute {
		public HeaderAttribute (string header) {
		}
	}
}
