// plain stand-in for the Unity engine: a script, with its invokes and coroutines
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awake, started;
		internal List<Timer> invokes = new List<Timer> ();
		internal List<Timer> routines = new List<Timer> ();

		public void Invoke (string method, float time) {
			InvokeRepeating (method, time, -1);
		}

		public void InvokeRepeating (string method, float time, float repeat) {
			invokes.Add (new Timer { name = method, time = Time.time + time, repeat = repeat });
		}

		public void CancelInvoke (string method) {
			invokes.RemoveAll (i => i.name == method);
		}

		/// <summary>
		/// Returns nothing in this stub, unlike Unity, whose StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine (string method) {
			Start ((IEnumerator)Engine.Call (this, method, null), method);
		}

		public void StartCoroutine (IEnumerator routine) {
			Start (routine, null);
		}

		public void StopCoroutine (string method) {
			routines.RemoveAll (r => r.name == method);
		}

		// runs at once up to the first yield
		void Start (IEnumerator routine, string method) {
			Timer r = new Timer { name = method, routine = routine };
			routines.Add (r);
			Engine.Resume (this, r);
		}

		internal override Component Copy (GameObject owner) {
			MonoBehaviour b = (MonoBehaviour)base.Copy (owner);
			b.awake = b.started = false;
			b.invokes = new List<Timer> ();
			b.routines = new List<Timer> ();
			return b;
		}
	}
}
