// plain stand-in for the Unity engine: plays nothing, keeps what was played for the host
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioSource : Behaviour {
		public static List<AudioClip> played = new List<AudioClip> ();
		public AudioClip clip;

		public void Play () {
			played.Add (clip);
		}

		public void PlayOneShot (AudioClip c) {
			played.Add (c);
		}
	}
}
