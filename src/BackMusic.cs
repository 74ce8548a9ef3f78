using UnityEngine;

public class BackMusic : MonoBehaviour {

	// picks one random music clip and plays it
	public AudioClip[] sounds;

	void Start () {

		AudioSource source = GetComponent<AudioSource>();
		// The integer Random.Range excludes its upper bound, so every index is valid; an empty
		// array throws.
		source.clip = sounds [Random.Range (0, sounds.Length)];
		source.Play (); // start the music
		// Removes only this component; the AudioSource keeps playing.
		Destroy (this); // and destroy the script, it is not needed anymore
	}
}
