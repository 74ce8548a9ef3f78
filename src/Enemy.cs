using UnityEngine;

public class Enemy : MonoBehaviour {

	public int level = 1;
	public float health = 20;
	public float damage = 5;
	public float bonusExperience, bonusHealth, bonusStamina;
	/// <summary>
	/// One of the sound sets Player.PlayEnemySound switches on: Man, Woman, Dwarf, Barbarian,
	/// Goblin, Zombie or Ogre.
	/// </summary>
	public string soundName;
	public float runSpeed = 3;
	public float reach = 2;
	public float attackTime = 2;
	public bool canTakeDamage = true;
	[HideInInspector]
	public float currentHealth;
	[HideInInspector]
	public bool deadFull;
	private Animator anim;
	private Player player;
	private bool fighting;
	private float lastAttackTime;

	private void Awake() {
		currentHealth = health;
		anim = GetComponentInChildren<Animator>();
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
	}

	/// <summary>
	/// The player entered the trigger: run at the player and fight until PlayerOut.
	/// </summary>
	public void PlayerIn() {
		if (currentHealth == 0 || fighting) return;
		fighting = true;
		player.PlayEnemySound(soundName, "Run");
	}

	public void PlayerOut() {
		if (!fighting) return;
		fighting = false;
		anim.SetFloat("Speed", 0);
	}

	private void Update() {
		if (!fighting) return;
		Vector3 to = player.transform.position - transform.position;
		to.y = 0;
		transform.rotation = Quaternion.LookRotation(to);
		if (to.magnitude > reach) {
			anim.SetFloat("Speed", 1);
			transform.position += to.normalized * (runSpeed * Time.deltaTime);
		} else {
			anim.SetFloat("Speed", 0);
			if (lastAttackTime + attackTime > Time.time) return;
			lastAttackTime = Time.time;
			anim.SetTrigger("Attack");
			player.PlayEnemySound(soundName, "Attack");
			player.GetDamage(damage);
		}
	}

	/// <summary>
	/// Health never drops below 0; true for the hit that kills, which leaves it at exactly 0.
	/// </summary>
	public bool GetDamage(float amount) {
		currentHealth -= amount;
		if (currentHealth > 0) return false;
		currentHealth = 0;
		fighting = false;
		anim.SetTrigger("Die");
		player.PlayEnemySound(soundName, "Die");
		// turned off for good once the death animation has played, 3 s on
		Invoke("DeadFull", 3);
		return true;
	}

	private void DeadFull() {
		deadFull = true;
		gameObject.SetActive(false);
	}

}
