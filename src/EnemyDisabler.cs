using UnityEngine;

// this is the enemies manager
// will save all the enemies in a array and check that every 1s
// if the player is not close 90 then set all off, otherwise on for perfomance
// also the player dead call will be passed to all enemies to stop the AI
public class EnemyDisabler : MonoBehaviour {

	public EnemyLocalize localizer;
	public Enemy[] enemies;
	Transform player;
	float range = 90;

	void Awake () 
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;

		// set the enemy names by language
		int l = PlayerPrefs.GetInt ("Language");
		// Language 0 keeps the names set in the scene.
		if (l > 0) 
		{
			foreach (Enemy e in enemies) 
				e.transform.name = localizer.SetName (e.transform.name, l);
			GetComponent<CollectLocalizer> ().LocalizeObjects (localizer, l);
		}
		
		// Checks once a second instead of every frame.
		InvokeRepeating ("Check", 0, 1);
	}

	void Check () 
	{
		// check if the player if close for each enemy
		for (int i = 0; i < enemies.Length; i++)
			enemies[i].gameObject.SetActive(Vector3.Distance (enemies [i].transform.position, player.position) < range && !enemies [i].deadFull);
	}

	// if the player has dead, call this so all enemies will go back to idle
	public void PlayerDead (  ) 
	{
		// Every enemy is told, including those turned off by distance.
		for (int i = 0; i < enemies.Length; i++)
			enemies [i].PlayerOut ();
	}
}
