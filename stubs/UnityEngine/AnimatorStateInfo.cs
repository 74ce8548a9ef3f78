// plain stand-in for the Unity engine: the state an animator is in
namespace UnityEngine {
	public struct AnimatorStateInfo {
	}
}
