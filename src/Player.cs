/*
 * Controls the player character. Each frame it reads cross-platform axes to move relative to the
 * camera, spends stamina while running, and in flying mode uses weaker gravity. A skill sets the
 * animator Attack value, which Damage reads when a hit lands; it scales strength by skill, buff,
 * critical chance and random spread, passes the damage to the enemy, and rewards kills with
 * experience, health and stamina. Repeating timers regenerate stamina and health, and every change
 * is pushed to the GameManager UI and the skill buttons. Lethal damage stops regeneration and lets
 * the body fall until grounded before disabling the script.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Player : MonoBehaviour {

	[HideInInspector]
	public float moveSpeed;
	[HideInInspector]
	public float rotationSpeed = 6;
	private float staminaUp = 0.5f;
	private float healthUp = 1f;
	private float speed, gravity = -20, lastAttackTime;
	private Vector3 offset = new Vector3(0, 0.3f, 0);
	private Quaternion _rotation;
	private Animator anim;
	private CharacterController controller;
	private Vector2 input;
	Transform mainCam;
	private bool running, buffAttack, dead, fly;
	private Stats stats;
	private GameManager manager;
	private QuestManager quester;
	private Enemy enemy;
	public AudioClip[] attackSounds;
	public AudioClip[] getDamageSound;
	private AudioSource sounder;
	/// <summary>
	/// Indexed by skill number minus one; cooldowns and skillButtons index these arrays by
	/// position, so they may hold at most five entries.
	/// </summary>
	private float[] cooldownTimes = new float[] {2, 2, 10, 15, 90};
	private float[] staminas = new float[] {5, 5, 10, 15, 15};
	[HideInInspector]
	public GameObject collect;
	[HideInInspector]
	public AudioClip collectSound;
	[HideInInspector]
	public AudioClip[]
		villagerMan = new AudioClip[9],
		villagerWoman = new AudioClip[8],
		dwarf = new AudioClip[6],
		barbarian = new AudioClip[9],
		goblin = new AudioClip[9],
		zombie = new AudioClip[8],
		ogre = new AudioClip[7];
	[HideInInspector]
	public Animator[] cooldowns;
	[HideInInspector]
	public Button[] skillButtons;
	[HideInInspector]
	public GameObject buffObject;
	public AudioClip dieSound;
	public AudioClip roarSound;

	private string MissText() {
		switch (stats.language) {
			case 1: return "PERDER";
			case 2: return "PERDER";
			case 3: return "неудача";
			case 4: return "欠かす";
			case 5: return "피하다";
			case 6: return "失";
			case 7: return "ENTGEHEN";
			case 8: return "ISKA";
			case 9: return "MANQUER";
			case 10: return "PERDERE";
			default: return "MISS";
		}
	}

	private void Start() {
		controller = GetComponent<CharacterController>();
		stats = GetComponent<Stats>();
		anim = GetComponentInChildren<Animator>();
		sounder = GetComponent<AudioSource>();
		mainCam = Camera.main.transform;
		GameObject g = GameObject.FindGameObjectWithTag("GameController");
		manager = g.GetComponent<GameManager>();
		quester = g.GetComponent<QuestManager>();
		// Stamina ticks every half second and health every second, each starting after one
		// interval.
		InvokeRepeating("GenerateStamina", staminaUp, staminaUp);
		InvokeRepeating("GenerateHealth", healthUp, healthUp);
	}

	public void UseSkill(int i) {
		// Skills cannot overlap: any nonzero Attack value blocks a new one until the animator
		// resets it to 0, and the full stamina cost must be available.
		if (anim.GetInteger("Attack") > 0 || stats.currentStamina < staminas[i - 1]) return;
		switch (i) {
			case 3: sounder.PlayOneShot(attackSounds[2]); break;
			case 4: sounder.PlayOneShot(attackSounds[3]); break;
			case 5: sounder.PlayOneShot(roarSound); break;
			default: sounder.PlayOneShot(attackSounds[Random.Range(0, 2)]); break;
		}
		// Recording the attack time pauses stamina regeneration for three seconds in
		// GenerateStamina.
		lastAttackTime = Time.time;
		stats.currentStamina -= staminas[i - 1];
		manager.SetStamina();
		CheckSkillButtons();
		cooldowns[i - 1].gameObject.SetActive(true);
		anim.SetInteger("Attack", i);
	}

	/// <summary>
	/// The current Attack value picks the multiplier; for example, skill 4 with strength 20 gives
	/// 30 before crits and spread, while skill 5 grants a 30 second buff instead of damage.
	/// </summary>
	public void Damage(Enemy e) {
		if (dead) return;
		enemy = e;
		switch (anim.GetInteger("Attack")) {
			case 3: DamageToEnemy(1.1f); break;
			case 4: DamageToEnemy(1.5f); break;
			case 5:
				SetBuff(true);
				lastAttackTime = Time.time;
				Invoke("DisableBuff", 30f);
				break;
			default: DamageToEnemy(0.75f); break;
		}
	}

	private void Update() {
		if (dead) {
			controller.Move(Vector3.up * gravity * Time.deltaTime);
			return;
		}
		input = new Vector2(CrossPlatformInputManager.GetAxis("Horizontal"), CrossPlatformInputManager.GetAxis("Vertical"));
		if (!fly) {
			// Skill 5 roots the player; otherwise input is normalized so diagonals are not faster,
			// while flying keeps the raw axes.
			if (anim.GetInteger("Attack") > 4) input = Vector2.zero;
			else input.Normalize();
		}
		// Sum of axis magnitudes clamped to 1, so (0.3, 0.4) gives 0.7; running adds 0.5, up to
		// 1.5, and the result also drives the Speed animation parameter.
		speed = Mathf.Abs(input.x) + Mathf.Abs(input.y);
		speed = Mathf.Clamp(speed, 0, 1);
		if (input != Vector2.zero) {
			if (running && !fly) {
				speed = speed + 0.5f;
				// Running drains one stamina point per second of movement and switches itself off
				// once stamina is exhausted.
				stats.currentStamina -= Time.deltaTime;
				manager.SetStamina();
				if (stats.currentStamina <= 0f) {
					stats.currentStamina = 0;
					SwitchRun();
				}
			}
			_rotation = Quaternion.LookRotation(targetDirection.normalized);
			transform.rotation = Quaternion.Slerp(transform.rotation, _rotation, rotationSpeed * Time.deltaTime);
			controller.Move(transform.forward * (speed * moveSpeed * Time.deltaTime));
		}
		// Gravity applies every frame; flying uses -1 instead of -20, so the player sinks slowly
		// while airborne.
		controller.Move(Vector3.up * gravity * Time.deltaTime);
		// On the ground the pitch eases back to level, so landing after flight does not leave the
		// body tilted.
		if (!fly && controller.isGrounded) {
			Vector3 e = transform.rotation.eulerAngles;
			e.x = 0;
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(e), 5 * Time.deltaTime);
		}
		anim.SetFloat("Speed", speed);
	}

	public void SwitchRun() {
		running = !running;
		manager.SetRunSprite(running);
	}
	
	private void OnTriggerEnter(Collider other) {
		if (dead) return;
		if (other.tag == "Enemy") other.GetComponentInParent<Enemy>().PlayerIn();
		else if (other.tag == "Collect") {
			// Experience is awarded by object name only when the quest returns a positive amount;
			// the pickup effect moves to the collected position and hides after one second.
			float f = quester.KilledEnemy(other.transform.name);
			if (f > 0f) {
				stats.GetExp(f);
				manager.SetExperience();
			}
			Destroy(other.gameObject);
			collect.transform.position = other.transform.position;
			collect.SetActive(true);
			Invoke("DisableCollect", 1f);
			sounder.PlayOneShot(collectSound);
		}
	}

	private void DisableCollect() {
		collect.SetActive(false);
	}

	private void OnTriggerExit(Collider other) {
		if (dead) return;
		if (other.tag == "Enemy") other.GetComponentInParent<Enemy>().PlayerOut();
	}

	private void DamageToEnemy(float damageMultiple) {
		// Ignores enemies that are immune or whose health is already zero, so each kill is
		// rewarded once.
		if (dead || !enemy.canTakeDamage || enemy.currentHealth == 0) return;
		manager.ChooseEnemy(enemy);
		float a = (buffAttack) ? stats.strenght * 1.5f : stats.strenght;
		a *= damageMultiple;
		// Critical chance is a percentage: Random.Range(0, 100) yields 0 to 99, so critical 25
		// doubles about a quarter of hits.
		if (Random.Range(0, 100) < stats.critical) a *= 2;
		a = SetRandomDamage(a);
		manager.SendNumber(enemy.transform.position, a.ToString(), Color.white, 1);
		bool killed = enemy.GetDamage(a);
		if (killed) {
			float b = quester.KilledEnemy(enemy.transform.name);
			// Adds the enemy's bonuses plus any quest experience, then clamps health and stamina
			// to their maximums.
			stats.GetExp(enemy.bonusExperience + b);
			stats.currentHealth += enemy.bonusHealth;
			CheckMaxHealth();
			stats.currentStamina += enemy.bonusStamina;
			CheckMaxStamina();
			manager.SendKilledText(enemy);
		}
		manager.SetEnemyHealth();
	}

	private float SetRandomDamage(float amount) {
		// Spreads damage by up to a fifth either way and truncates to an integer, so 30 becomes a
		// value from 24 to 36.
		float n = amount / 5;
		float r = Random.Range(-n, n);
		return (int)(amount + r);
	}

	public void GetDamage(float amount) {
		if (dead) return;
		// Avoid is a percentage chance to take no damage and show the localized miss text instead.
		if (Random.Range(0, 100) < stats.avoid) {
			manager.SendNumber(transform.position, MissText(), Color.yellow, 0.7f);
			return;
		}
		amount = SetRandomDamage(amount);
		stats.currentHealth -= amount;
		manager.SendNumber(transform.position, amount.ToString(), Color.red, 1);
		// Death clamps health to zero, stops both regeneration timers and restores full gravity so
		// a flying player falls.
		if (stats.currentHealth <= 0) {
			stats.currentHealth = 0;
			dead = true;
			CancelInvoke("GenerateStamina");
			CancelInvoke("GenerateHealth");
			anim.SetTrigger("Die");
			sounder.PlayOneShot(dieSound);
			manager.PlayerDead();
			gravity = -20;
			StartCoroutine("DieGround");
		} else {
			sounder.PlayOneShot(getDamageSound[Random.Range(0, getDamageSound.Length)]);
		}
		manager.SetHealth();
	}

	private IEnumerator DieGround() {
		while(!controller.isGrounded) yield return null;
		enabled = false;
	}

	private void GenerateStamina() {
		// No regeneration for three seconds after an attack, at full stamina, or while running and
		// moving; standing still regains 1 point per half-second tick, and moving regains 0.5.
		if (dead || lastAttackTime + 3 > Time.time || stats.currentStamina == stats.totalStamina || (running && input != Vector2.zero)) return;
		stats.currentStamina += (input == Vector2.zero) ? 1 : 0.5f;
		CheckMaxStamina();
	}

	private void CheckMaxStamina() {
		if (stats.currentStamina > stats.totalStamina) stats.currentStamina = stats.totalStamina;
		manager.SetStamina();
		CheckSkillButtons();
	}

	private void GenerateHealth() {
		if (dead || stats.currentHealth == stats.totalHealth) return;
		stats.currentHealth += 1;
		CheckMaxHealth();
	}

	private void CheckMaxHealth() {
		if (stats.currentHealth > stats.totalHealth) stats.currentHealth = stats.totalHealth;
		manager.SetHealth();
	}

	private void DisableBuff() {
		SetBuff(false);
	}

	private void SetBuff(bool b) {
		buffObject.SetActive(b);
		buffAttack = b;
	}

	public void SetCooldowns(float f) {
		for (int i = 0; i < cooldowns.Length; i++) {
			// Animator speed sets cooldown playback: with f = 0, skill 1 plays at 1.5 / 2 = 0.75,
			// and a larger f shortens every cooldown proportionally.
			cooldowns[i].speed = (1.5f + f) / cooldownTimes[i];
		}
	}

	/// <summary>
	/// Combines the camera's right and forward vectors weighted by the input axes; on foot forward
	/// is flattened, while in flight a local upward offset is added, doubled unless pushing
	/// forward.
	/// </summary>
	private Vector3 targetDirection {
		get {
			Vector3 f;
			if (!fly) {
				f = mainCam.TransformDirection(Vector3.forward);
				f.y = 0;
			} else {
				f = mainCam.TransformDirection(Vector3.forward + ((input.y > 0) ? offset : offset * 2));
			}
			Vector3 r = mainCam.TransformDirection(Vector3.right);
			return input.x * r + input.y * f;
		}
	}

	public void CheckSkillButtons() {
		for (int i = 0; i < skillButtons.Length; i++) {
			skillButtons[i].interactable = stats.currentStamina >= staminas[i];
		}
	}

	public void PlayEnemySound(string name, string state) {
		// Picks a random clip from the slice of that character's array for the state; integer
		// Random.Range excludes the upper bound, so Man Die uses clips 6 to 8.
		switch (name) {
			case "Man": 
				switch(state) {
					case "Run": sounder.PlayOneShot(villagerMan[Random.Range(0,3)]); break; 
					case "Attack": sounder.PlayOneShot(villagerMan[Random.Range(3,6)]); break; 
					case "Die": sounder.PlayOneShot(villagerMan[Random.Range(6,9)]); break; 
				} break; 
			case "Woman": 
				switch(state) {
					case "Run": sounder.PlayOneShot(villagerWoman[Random.Range(0,3)]); break; 
					case "Attack": sounder.PlayOneShot(villagerWoman[Random.Range(3,6)]); break; 
					case "Die": sounder.PlayOneShot(villagerWoman[Random.Range(6,8)]); break; 
				} break; 
			case "Dwarf": 
				switch(state) {
					case "Run": sounder.PlayOneShot(dwarf[Random.Range(0,2)]); break; 
					case "Attack": sounder.PlayOneShot(dwarf[Random.Range(2,4)]); break; 
					case "Die": sounder.PlayOneShot(dwarf[Random.Range(4,6)]); break; 
				} break; 
			case "Barbarian": 
				switch(state) {
					case "Run": sounder.PlayOneShot(barbarian[Random.Range(0,2)]); break; 
					case "Attack": sounder.PlayOneShot(barbarian[Random.Range(2,6)]); break; 
					case "Die": sounder.PlayOneShot(barbarian[Random.Range(6,9)]); break; 
				} break; 
			case "Goblin": 
				switch(state) {
					case "Run": sounder.PlayOneShot(goblin[Random.Range(0,3)]); break; 
					case "Attack": sounder.PlayOneShot(goblin[Random.Range(3,6)]); break; 
					case "Die": sounder.PlayOneShot(goblin[Random.Range(6,9)]); break; 
				} break; 
			case "Zombie": 
				switch(state) {
					case "Run": sounder.PlayOneShot(zombie[Random.Range(0,2)]); break; 
					case "Attack": sounder.PlayOneShot(zombie[Random.Range(2,5)]); break; 
					case "Die": sounder.PlayOneShot(zombie[Random.Range(5,8)]); break; 
				} break; 
			case "Ogre": 
				switch(state) {
					case "Attack": sounder.PlayOneShot(ogre[Random.Range(0,4)]); break; 
					case "Die": sounder.PlayOneShot(ogre[Random.Range(4,7)]); break; 
				} break; 
		}
	}

	public void FlyLand() {
		fly = !fly;
		anim.SetBool("Fly", fly);
		// Toggles the Fly animator flag along with weak gravity; landing restores -20.
		gravity = (fly) ? -1 : -20;
	}

}
