/*
 * Forwards trigger contacts with Enemy-tagged colliders to the parent Player as hits on that
 * enemy.
 */
using UnityEngine;

public class PlayerAttacker : MonoBehaviour {

	private Player player;

	private void Start() {
		player = GetComponentInParent<Player>();
	}

	private void OnTriggerEnter(Collider other) {
		if (other.tag == "Enemy") {
			player.Damage(other.GetComponent<Enemy>());
		}
	}

}
