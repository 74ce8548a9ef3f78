/*
 * Handles animation events: e and d enable or disable the indexed sphere attack collider, and s
 * calls the parent Player's Damage without an enemy.
 */
using UnityEngine;

public class PlayerAttackEnabler : MonoBehaviour {

	public SphereCollider[] attackers;
	private Player player;

	private void Start() {
		player = GetComponentInParent<Player>();
	}

	private void e(int i) {
		attackers[i].enabled = true;
	}

	private void d(int i) {
		attackers[i].enabled = false;
	}
	
	private void s() {
		player.Damage(null);
	}

}
