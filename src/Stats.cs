using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps level, experience and stat points and saves each change to PlayerPrefs at once, so
/// progress survives a restart.
/// </summary>
public class Stats : MonoBehaviour {

	[HideInInspector]
	public int level;
	[HideInInspector]
	public int statPoint;
	[HideInInspector]
	public float totalExperience;
	[HideInInspector]
	public float currentExperience;
	float expForLevel = 375;

	// stat values
	[HideInInspector]
	public int strenght;
	float attackSpeed;
	int moveSpeed;

	[HideInInspector]
	public float totalHealth;
	[HideInInspector]
	public float currentHealth;
	[HideInInspector]
	public float totalStamina;
	[HideInInspector]
	public float currentStamina;

	[HideInInspector]
	public float critical;
	[HideInInspector]
	public float avoid;

	[HideInInspector]
	public GameObject statisticsPoint;
	[HideInInspector]
	public Text statisticsGeneral;
	[HideInInspector]
	public Text statisticsAttritubes;
	[HideInInspector]
	public Text statisticsStatPoint;
	GameObject statisticsUpgrade;

	[HideInInspector]
	public GameObject[] statisticsUpgradeButtons = new GameObject[7];

	[HideInInspector]
	public GameObject levelUp;

	[HideInInspector]
	public int language;

	[HideInInspector]
	public AudioClip upgradeSound;
	GameManager manager;
	Player player;

	AudioSource sounder;

	void Awake () 
	{
		// get the player prefs
		language = PlayerPrefs.GetInt ("Language");

		// Registers itself and the language on the GameManager in Awake, so the manager can read
		// stats in its Start.
		manager = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameManager> ();
		manager.stat = this;
		manager.language = language;
		player = GetComponent<Player> ();
		GetPlayerPrefs ();

		// get the needed references
		statisticsUpgrade = statisticsUpgradeButtons [0].transform.parent.gameObject;

		SetTexts (); // setting the ui reference texts

		sounder = GetComponent <AudioSource> ();
	}

	// giving experience to the player
	public void GetExp (float amount) 
	{

		// Level 100 is the cap; past it experience is ignored.
		if (level == 100) 
			return; // if the player is max level return
		
		currentExperience += amount;
		// A loop, not an if, so one large gain can raise several levels, up to the cap of 100; each
		// pass subtracts the cost of the level just finished.
		while (currentExperience >= totalExperience && level < 100) 
		{ 
			// if the player has more experience than needed set everything new
			level++;
			PlayerPrefs.SetInt ("Level", level);

			statPoint += 3;
			PlayerPrefs.SetInt ("StatPoint", statPoint);

			currentExperience -= totalExperience;
			// Recomputed after level++, so the next cost uses the new level.
			totalExperience = TotalExperience ();

			SetOtherTexts ();
			levelUp.SetActive (true);
			sounder.Play ();
			Invoke ("DisableLevelUp", 2);

			// full heal the player
			currentHealth = totalHealth;
			manager.SetHealth ();

			// full heal the player stamina
			currentStamina = totalStamina;
			manager.SetStamina ();

			// Lets skills unlock by the new level.
			player.CheckSkillButtons (); // open up the skills to use
		}

		PlayerPrefs.SetFloat ("Experience", currentExperience); // save the player prefs
		SetLevelExpText (); // set the text for the experience
	}

	void DisableLevelUp () 
	{
		levelUp.SetActive (false); // hide the level up text
	}

	// calculate the total experience needed for next level
	float TotalExperience () {
		// Level 0 needs 500, level 1 needs 875, level 2 needs 1250: 375 more per level.
		return 500 + (level * expForLevel);
	}

	// set the reference texts
	void SetTexts () 
	{
		SetLevelExpText ();
		// Attack speed and move speed show on top of bases of 22 and 43, so 5 points reads 27 and
		// 48.
		statisticsAttritubes.text = strenght + "\n" + (22 + attackSpeed) + "\n" + (43 + moveSpeed) + "\n" + totalHealth + "\n" + totalStamina + "\n" + '%' + critical + "\n" + '%' + avoid;
		SetOtherTexts ();
	}

	// set the reference text for experience
	void SetLevelExpText () 
	{
		if (level == 100) 
		{ // if the player is full open change the texts
			// At the cap the stored experience is zeroed so the bar no longer fills.
			currentExperience = 0;
			statisticsGeneral.text = MaxedText ();
		} 
		else 
			statisticsGeneral.text = level + "\n" + currentExperience + "/" + totalExperience;
	}

	// these texts need to be changes when the player got some stat points 
	// can also be used to refresh the texts when levelling up 
	void SetOtherTexts () 
	{
		statisticsStatPoint.text = PointText ();
		// Both the upgrade panel and the point marker show only while points remain.
		statisticsUpgrade.SetActive (statPoint > 0);
		statisticsPoint.SetActive (statPoint > 0);
		CheckMaxStats ();
	}

	/// <summary>
	/// Index i matches the order of statisticsUpgradeButtons: 0 strength to 6 avoid.
	/// </summary>
	public void UpdgradeStat (int i) 
	{
		switch (i) 
		{
		case 0:
			strenght++;
			PlayerPrefs.SetInt ("Strenght", strenght);
			break;
		case 1:
			attackSpeed++;
			PlayerPrefs.SetFloat ("AttackSpeed", attackSpeed);
			SetCooldowns ();
			break;
		case 2:
			moveSpeed++;
			PlayerPrefs.SetInt ("MoveSpeed", moveSpeed);
			SetMoveSpeed ();
			break;
		case 3:
			// Health and stamina raise current by the same amount, so the player keeps the gained
			// points at once.
			totalHealth += 10;
			PlayerPrefs.SetFloat ("Health", totalHealth);
			currentHealth += 10;
			manager.SetHealth ();
			break;
		case 4:
			totalStamina += 5;
			PlayerPrefs.SetFloat ("Stamina", totalStamina);
			currentStamina += 5;
			manager.SetStamina ();
			break;
		case 5:
			critical++;
			PlayerPrefs.SetFloat ("Critic", critical);
			break;
		case 6:
			avoid++;
			PlayerPrefs.SetFloat ("Avoid", avoid);
			break;
		default:
			break;
		}
		// A point is spent even for an index outside 0 to 6.
		statPoint--;
		PlayerPrefs.SetInt ("StatPoint", statPoint);

		SetTexts (); // refreshing the texts

		sounder.PlayOneShot (upgradeSound);
	}

	void SetCooldowns () {
		// 50 points gives 1 in this call, the upgrade cap for attack speed.
		player.SetCooldowns (attackSpeed / 50);
	}

	void SetMoveSpeed () { // players speed is 4 walk, plus with leveling up
		// 50 points gives 4 + 1.5 = 5.5.
		player.moveSpeed = 4 + (moveSpeed * 0.03f); // add 0.03 speed per point
	}

	// these upgradebuttons not click able if the stat is maxed
	void CheckMaxStats () 
	{
		// Exact matches, so the caps only hold while every upgrade moves the stat by its own step
		// from its saved start.
		if (strenght == 60) 
			statisticsUpgradeButtons [0].SetActive (false);
		if (attackSpeed == 50) 
			statisticsUpgradeButtons [1].SetActive (false);
		if (moveSpeed == 50) 
			statisticsUpgradeButtons [2].SetActive (false);
		if (totalHealth == 600) 
			statisticsUpgradeButtons [3].SetActive (false);
		if (totalStamina == 330) 
			statisticsUpgradeButtons [4].SetActive (false);
		if (critical == 25) 
			statisticsUpgradeButtons [5].SetActive (false);
		if (avoid == 25) 
			statisticsUpgradeButtons [6].SetActive (false);
	}

	string MaxedText () 
	{
		// Index 0 and anything above 10 fall through to English.
		switch (language) 
		{
		case 1: 
			return "100 (MAX)\nMÁXIMO";
		case 2:
			return "100 (MÁX)\nMÁXIMO";
		case 3: 
			return "100 (макс)\nмаксимальная";
		case 4:
			return "100 (最大)\n最大限度";
		case 5:
			return "100 (최대)\n최대";
		case 6: 
			return "100 (最大)\n最大";
		case 7: 
			return "100 (MAX)\nMAXIMUM";
		case 8: 
			return "100 (MAKS)\nMAKSİMUM";
		case 9: 
			return "100 (MAX)\nMAXIMUM";
		case 10: 
			return "100 (MAX)\nMASSIMO";
		default: 
			return "100 (MAX)\nMAXIMUM";
		}
	}

	string PointText () 
	{
		switch (language) 
		{
		case 1: 
			return "Tienes " + statPoint + " puntos";
		case 2:
			return "Você tem " + statPoint + " pontos";
		case 3: 
			return "У вас есть " + statPoint + " точек";
		case 4:
			return "貴方は" + statPoint + "ポイントあります";
		case 5:
			return statPoint + " 포인트를 획득하셨습니다.";
		case 6: 
			return "你有" + statPoint + "药水";
		case 7: 
			return "Du hast " + statPoint + " punkte";
		case 8: 
			return statPoint + " yükseltme puanı var";
		case 9: 
			return "Vous avez " + statPoint + " points";
		case 10: 
			return "Hai " + statPoint + " punti";
		default: 
			return "You have " + statPoint + " points";
		}
	}

	// getting the player prefs
	// all stats are saved on the device so we don't need to save anything with a database
	void GetPlayerPrefs () 
	{
		// Unset keys read as 0, so a new save starts at level 0 with zero health and stamina.
		level = PlayerPrefs.GetInt ("Level");
		currentExperience = PlayerPrefs.GetFloat ("Experience");
		totalExperience = TotalExperience ();
		statPoint = PlayerPrefs.GetInt ("StatPoint");
		strenght = PlayerPrefs.GetInt ("Strenght");
		attackSpeed = PlayerPrefs.GetFloat ("AttackSpeed");
		SetCooldowns ();
		moveSpeed = PlayerPrefs.GetInt ("MoveSpeed");
		SetMoveSpeed ();
		totalHealth = PlayerPrefs.GetFloat ("Health");
		currentHealth = totalHealth;
		totalStamina = PlayerPrefs.GetFloat ("Stamina");
		currentStamina = totalStamina;
		critical = PlayerPrefs.GetFloat ("Critic");
		avoid = PlayerPrefs.GetFloat ("Avoid");
	}
}
