/*
 * Counts down whole seconds on the attached Text each time the object is enabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Countdown : MonoBehaviour {

	// this makes simple countdown on a text
	public int number;

	Text txt;

	void Awake () {
		txt = GetComponent<Text>();
	}

	void OnEnable () {
		StartCoroutine ("Count");
	}

	IEnumerator Count () {

		txt.text = number + "s";

		// For number 3 it shows 3s, then 2s and 1s, and 1s stays shown.
		for (int i = number - 1; i > 0; i--) {
			yield return new WaitForSeconds (1);
			txt.text = i + "s";
		}
	}
}
