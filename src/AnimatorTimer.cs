/*
 * Copies the inspector speed onto the attached Animator once, at startup.
 */
using UnityEngine;

public class AnimatorTimer : MonoBehaviour {

	public float speed;

	void Start () {

		GetComponent<Animator>().speed = speed; // some waitforsecond replacer
	}
}
