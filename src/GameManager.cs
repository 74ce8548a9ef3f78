using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives the HUD bars, pause and death panels, enemy panel, hit numbers and camera mode text.
/// </summary>
public class GameManager : MonoBehaviour {

	[Header ("REFERENCES")]
	public GameObject number;
	Transform canvas;

	[Header ("SLIDER")]
	public Image health;
	public Text healthText;
	public Image stamina;
	public Text staminaText;
	public Image experience;
	public Text level;

	[Header ("CONTROLS")]
	public Image runImage;
	public Sprite[] runSprites; // walk and run

	[Header ("PAUSE")]
	public GameObject pausePanel;
	public GameObject restartButton;
	public GameObject resumeButton;
	public Text pauseText;
	public GameObject controls;

	[Header ("ENEMY")]
	public GameObject enemyPanel;
	public Image enemySlider;
	public Text enemyName;
	public Text enemyLevel;
	Enemy myEnemy;

	[Header ("MISC")]
	public Text kameraText;
	public Text killedText;
	[HideInInspector]
	public Stats stat;
	[HideInInspector]
	public int language;
	RpgCamera cam;
	bool dead = false;
	Player player;
	EnemyDisabler enemyManager;

	public AudioClip looseSound;
	List<GameObject> numberPool = new List<GameObject>();

	// this is to set up the texts by the language
	string YouAreDead () 
	{
		switch (language) 
		{
		case 1: 
			return "¡ESTÁS MUERTO!";
		case 2:
			return "VOCÊ ESTÁ MORTO!";
		case 3: 
			return "ТЫ МЕРТВЕЦ!";
		case 4:
			return "おまえはもう終わりだ!";
		case 5:
			return "사망하였습니다!";
		case 6: 
			return "死亡！";
		case 7: 
			return "DU BIST GESTORBEN!";
		case 8: 
			return "ÖLDÜRÜLDÜN!";
		case 9: 
			return "VOUS ÊTES MORT!";
		case 10: 
			return "SEI MORTO!";
		default: 
			return "YOU ARE DEAD!";
		}
	}

	// set the killed text in the top by the enemy prefix
	string SetKilledText () 
	{
		switch (language) 
		{
		case 1: 
			// Reads myEnemy, so it must be called before UnChooseEnemy clears it.
			return "Mataste a '" + myEnemy.name + "'\n" + "<color=lime>EX +" + myEnemy.bonusExperience + "</color>   " + "<color=red>VI +" + myEnemy.bonusHealth + "</color>   " + "<color=cyan>RE +" + myEnemy.bonusStamina + "</color>";
		case 2:
			return "Matou '" + myEnemy.name + "'\n" + "<color=lime>EX +" + myEnemy.bonusExperience + "</color>   " + "<color=red>SA +" + myEnemy.bonusHealth + "</color>   " + "<color=cyan>EN +" + myEnemy.bonusStamina + "</color>";
		case 3: 
			return "Убитые '" + myEnemy.name + "'\n" + "<color=lime>XP +" + myEnemy.bonusExperience + "</color>   " + "<color=red>Зд +" + myEnemy.bonusHealth + "</color>   " + "<color=cyan>Ст +" + myEnemy.bonusStamina + "</color>";
		case 4:
			return "殺された '" + myEnemy.name + "'\n" + "<color=lime>経験 +" + myEnemy.bonusExperience + "</color>   " + "<color=red>健康 +" + myEnemy.bonusHealth + "</color>   " + "<color=cyan>持久力 +" + myEnemy.bonusStamina + "</color>";
		case 5:
			return "'" + myEnemy.name + "' 사망\n" + "<color=lime>경험 +" + myEnemy.bonusExperience + "</color>   " + "<color=red>건강 +" + myEnemy.bonusHealth + "</color>   " + "<color=cyan>체력 +" + myEnemy.bonusStamina + "</color>";
		case 6: 
			return "杀死'" + myEnemy.name + "'\n" + "<color=lime>经验 +" + myEnemy.bonusExperience + "</color>   " + "<color=red>血量 +" + myEnemy.bonusHealth + "</color>   " + "<color=cyan>体力 +" + myEnemy.bonusStamina + "</color>";
		case 7: 
			return "'" + myEnemy.name + "' Getötet\n" + "<color=lime>ER +" + myEnemy.bonusExperience + "</color>   " + "<color=red>GE +" + myEnemy.bonusHealth + "</color>   " + "<color=cyan>AU +" + myEnemy.bonusStamina + "</color>";
		case 8: 
			return "'" + myEnemy.name + "' Öldürüldü\n" + "<color=lime>DN +" + myEnemy.bonusExperience + "</color>   " + "<color=red>CN +" + myEnemy.bonusHealth + "</color>   " + "<color=cyan>KV +" + myEnemy.bonusStamina + "</color>";
		case 9: 
			return "Vous avez tué '" + myEnemy.name + "'\n" + "<color=lime>XP +" + myEnemy.bonusExperience + "</color>   " + "<color=red>PV +" + myEnemy.bonusHealth + "</color>   " + "<color=cyan>EN +" + myEnemy.bonusStamina + "</color>";
		case 10: 
			return "Ucciso '" + myEnemy.name + "'\n" + "<color=lime>ES +" + myEnemy.bonusExperience + "</color>   " + "<color=red>SA +" + myEnemy.bonusHealth + "</color>   " + "<color=cyan>RE +" + myEnemy.bonusStamina + "</color>";
		default: 
			return "Killed '" + myEnemy.name + "'\n" + "<color=lime>XP +" + myEnemy.bonusExperience + "</color>   " + "<color=red>HP +" + myEnemy.bonusHealth + "</color>   " + "<color=cyan>ST +" + myEnemy.bonusStamina + "</color>";
		}
	}

	// set the text about the camera mode
	string GetKameraText () 
	{
		switch (language) 
		{
		case 1: 
			return cam.stayBehindTarget ? "Modo de Seguimiento" : "Modo Libre";
		case 2:
			return cam.stayBehindTarget ? "Siga Modo" : "Modo Livre";
		case 3: 
			return cam.stayBehindTarget ? "режим следовать" :  "свободный режим";
		case 4:
			return cam.stayBehindTarget ? "従う様式" : "自由な様式";
		case 5:
			return cam.stayBehindTarget ? "따라가기" : "임의 설정";
		case 6: 
			return cam.stayBehindTarget ? "剧情模式" : "自由模式";
		case 7: 
			return cam.stayBehindTarget ? "Verfolgungsmodus" : "Freier Modus";
		case 8: 
			return cam.stayBehindTarget ? "Arkadan Takip" : "Serbest Mod";
		case 9: 
			return cam.stayBehindTarget ? "Caméra vue de dos" : "Caméra libre";
		case 10: 
			return cam.stayBehindTarget ? "Seguire Modalità" : "Modalità Fibera";
		default: 
			return cam.stayBehindTarget ? "Follow Mode" : "Free Mode";
		}
	}

	/// <summary>
	/// Runs after Stats.Awake has set stat, which the bars read here.
	/// </summary>
	void Start () {
	
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player> ();
		cam = Camera.main.GetComponent <RpgCamera> ();
		canvas = GameObject.Find ("Canvas").transform;
		enemyManager = GetComponent<EnemyDisabler> ();
		// The scene's number object seeds the pool.
		numberPool.Add (number);
		SetHealth ();
		SetStamina ();
		SetExperience ();
	}

	public void MoreGames () 
	{
		// open published games on android
		Application.OpenURL ("market://search?q=pub:ixrono");
	}

	void Update ()
	{
		// if esc pressed then open pause menu
		if (Input.GetKeyDown (KeyCode.Escape) && Time.timeScale == 1 && !dead)
			PausePanel ();
	}

	public void SetHealth () 
	{
		// refresh the player health
		health.fillAmount = stat.currentHealth / stat.totalHealth;
		healthText.text = stat.currentHealth + "/" + stat.totalHealth;
	}

	public void SetStamina () 
	{
		// refresh the player stamina
		stamina.fillAmount = stat.currentStamina / stat.totalStamina;
		staminaText.text = (int)stat.currentStamina + "/" + stat.totalStamina;
	}

	public void SetExperience () 
	{
		// refresh the player experience
		experience.fillAmount = (int)stat.currentExperience / stat.totalExperience;
		level.text = stat.level.ToString ();
	}

	// the hit number, level up, gain health etc are all forms of the same number prefab
	public void SendNumber (Vector3 pos, string txt, Color col, float scale) 
	{
		GameObject go = GetPooledNumber (); // the numbers are pooled
		go.transform.localScale = Vector3.one * scale;
		// Lifted 2 units above the given world point, then turned into screen space for the
		// canvas.
		go.transform.position = RectTransformUtility.WorldToScreenPoint (Camera.main, pos + new Vector3 (0, 2, 0)); // position it to given position
		go.SetActive (true); // enable it

		// set the text and the color of the number object
		Text t = go.GetComponentInChildren<Text> ();
		t.text = txt;
		t.color = col;
	}

	// send back an inactive hit number, if there not found then instantiate a new one
	GameObject GetPooledNumber () 
	{
		for (int i = 0; i < numberPool.Count; i++) 
		{
			// Any inactive entry is reused; the pool only grows when all are in use.
			if (!numberPool[i].activeInHierarchy)
				return numberPool [i];
		}
		GameObject go = Instantiate (number);
		go.transform.SetParent (canvas); // put it on the canvas
		go.transform.localScale = Vector3.one;
		// Sibling index 5 puts numbers above the top HUD but below touch input; this depends on
		// the canvas child order.
		go.transform.SetSiblingIndex (5); // put it between the top ui and the touch input
		numberPool.Add (go);
		return go;
	}

	public void SetRunSprite (bool r) {
		runImage.sprite = runSprites [r ? 1 : 0];
	}

	public void PausePanel () 
	{
		if (dead)
			return;
		
		// Toggles: open pauses with timeScale 0, closing restores 1.
		bool open = pausePanel.activeInHierarchy; // opens and closes depends on is open or not
		open = !open;
		pausePanel.SetActive (open);
		Time.timeScale = open ? 0 : 1;
	}

	public void ChooseEnemy (Enemy e) // when the player attack a enemy it will open a panel on the top for it with its self name 
	{
		// A new hit cancels a pending hide from an earlier kill and restarts the 5s timeout.
		CancelInvoke ("DisableEnemySlider");
		CancelInvoke ("UnChooseEnemy");
		Invoke ("UnChooseEnemy", 5); // the slider will close itself after 5s if not hit for again

		// Re-hitting the same enemy only refreshes the timeout; health is updated via
		// SetEnemyHealth.
		if (e == myEnemy) // if the enemy is already chosen just return
			return;

		myEnemy = e;
		SetEnemyHealth (); // set the reference components
		enemyPanel.SetActive (true); // open the panel
		enemyName.text = e.transform.name; // name of the prefab enemy
		enemyLevel.text = e.level.ToString (); // level of the enemy
	}

	public void UnChooseEnemy () // when the enemy is dead or the time got out then this will be called
	{
		myEnemy = null;
		enemyPanel.SetActive (false);
	}

	public void SetEnemyHealth () // refresh the health of the enemy
	{
		enemySlider.fillAmount = myEnemy.currentHealth / myEnemy.health;
		// Exact zero check; the panel hides 2s after death.
		if (myEnemy.currentHealth == 0)
			Invoke ("DisableEnemySlider", 2);
	}

	void DisableEnemySlider () 
	{
		enemyPanel.SetActive (false);
	}

	// show a text on the top with the experience, health and stamina gained for 5s
	public void SendKilledText (Enemy e) 
	{
		SetExperience ();
		// Stopping first restarts the 5s timer if kills come close together.
		StopCoroutine ("SendKilledNumerator");
		StartCoroutine ("SendKilledNumerator");
	}

	IEnumerator SendKilledNumerator ()
	{
		killedText.text = SetKilledText ();
		killedText.gameObject.SetActive (true);
		yield return new WaitForSeconds (5);
		killedText.gameObject.SetActive (false);
	}

	public void SetCameraMode () // empty or full rotation cam
	{
		cam.stayBehindTarget = !cam.stayBehindTarget;
		// Follow mode turns the player slower, 1.7, than free mode, 6.
		player.rotationSpeed = cam.stayBehindTarget ? 1.7f : 6; // set the player rotation speed too
		kameraText.text = GetKameraText (); // set the text how the camera is working on this mode
		kameraText.gameObject.SetActive (true); // open the text for 3s
		CancelInvoke ("DisableKameraText");
		Invoke ("DisableKameraText", 3);
	}

	void DisableKameraText () 
	{
		kameraText.gameObject.SetActive (false);
	}

	public void PlayerDead () // call when the player has no health
	{
		// Blocks PausePanel from then on, so the panel can't be closed or reopened.
		dead = true; // the pause menu can't be toggled anymore
		pauseText.text = YouAreDead ();
		resumeButton.SetActive (false);
		restartButton.SetActive (true);
		controls.SetActive (false);
		// The panel opens 3s later with the restart button and no resume.
		Invoke ("OpenDeadPanel", 3); // open the panel and play the dead sound after 3s
		enemyManager.PlayerDead (); // stop all enemies
	}

	void OpenDeadPanel () 
	{
		GetComponent<AudioSource> ().PlayOneShot (looseSound);
		pausePanel.SetActive (true);
	}

	public void LoadLevel () // go back to the main scene
	{
		// Resets timeScale, which would otherwise carry over paused into the loaded scene.
		Time.timeScale = 1;
		UnityEngine.SceneManagement.SceneManager.LoadScene ("0Main");
	}

	public void RestartLevel () { // restart the whole level
		Time.timeScale = 1;
		UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
	}
}
