// plain stand-in for the Unity engine: an animator's parameters and speed; the host plays its clips
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		public float speed = 1;
		Dictionary<string, float> values = new Dictionary<string, float> ();

		public int GetInteger (string name) {
			return values.TryGetValue (name, out float v) ? (int)v : 0;
		}

		public void SetInteger (string name, int value) {
			values[name] = value;
		}

		public void SetFloat (string name, float value) {
			values[name] = value;
		}

		public void SetBool (string name, bool value) {
			values[name] = value ? 1 : 0;
		}

		/// <summary>
		/// Stays set until overwritten; Unity resets a trigger once a transition consumes it.
		/// </summary>
		public void SetTrigger (string name) {
			values[name] = 1;
		}

		internal override Component Copy (GameObject owner) {
			Animator a = (Animator)base.Copy (owner);
			a.values = new Dictionary<string, float> (values);
			return a;
		}
	}
}
