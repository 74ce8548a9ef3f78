// stands in for the player's attack clip: its events e(0), s() for skill 5 and d(0), then the
// state that holds PlayerDisableAttack
using System.Collections;
using UnityEngine;

public class AttackClip : MonoBehaviour {

	public float length = 1;
	private bool playing;

	private void Update() {
		Animator anim = GetComponent<Animator>();
		if (!playing && anim.GetInteger("Attack") > 0) StartCoroutine(Play(anim));
	}

	private IEnumerator Play(Animator anim) {
		playing = true;
		yield return new WaitForSeconds(length * 0.3f);
		gameObject.SendMessage("e", 0);
		if (anim.GetInteger("Attack") == 5) gameObject.SendMessage("s");
		yield return new WaitForSeconds(length * 0.3f);
		gameObject.SendMessage("d", 0);
		yield return new WaitForSeconds(length * 0.4f);
		new PlayerDisableAttack().OnStateEnter(anim, new AnimatorStateInfo(), 0);
		playing = false;
	}

}
