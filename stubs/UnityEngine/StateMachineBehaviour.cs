// plain stand-in for the Unity engine: a script on an animator state
namespace UnityEngine {
	public abstract class StateMachineBehaviour : Object {
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		}
	}
}
