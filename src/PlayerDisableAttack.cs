/// <summary>
/// Clears the Attack parameter whenever its animator state is entered, which lets the player start
/// another skill.
/// </summary>
public class PlayerDisableAttack : UnityEngine.StateMachineBehaviour {
	
	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
		animator.SetInteger("Attack", 0);
	}

}
