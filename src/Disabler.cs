using UnityEngine;

public class Disabler : MonoBehaviour {

	// disables this game object
	
	void DisableObject () {
		gameObject.SetActive (false);
	}
}
