// plain stand-in for the Unity engine: the frame loop that the host runs, calling the scripts' messages
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		static int frame;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// a fresh start of the program
		public static void Reset () {
			GameObject.all.Clear ();
			Object.destroying.Clear ();
			touching.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			AudioSource.played.Clear ();
			Application.opened.Clear ();
			Application.quitting = false;
			Input.axes.Clear ();
			Input.keysDown.Clear ();
			SceneManager.Reset ();
		}

		// one frame, as Unity runs it
		public static void Step () {
			frame++;
			// Each frame lasts a fixed 0.02 s of scaled time, while Unity measures each frame's
			// real length.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.awake) Wake (b);
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call (b, "Start", null);
				}
			Triggers ();
			Send ("Update");
			foreach (MonoBehaviour b in Behaviours ()) {
				foreach (Timer i in b.invokes.ToArray ())
					if (Time.time >= i.time && b.invokes.Contains (i)) {
						if (i.repeat < 0) b.invokes.Remove (i);
						else i.time += i.repeat;
						Call (b, i.name, null);
					}
				foreach (Timer r in b.routines.ToArray ())
					if (r.frame < frame && Time.time >= r.time && b.routines.Contains (r)) Resume (b, r);
			}
			Send ("LateUpdate");
			foreach (Object o in Object.destroying) {
				o.destroyed = true;
				if (o is GameObject g) Remove (g);
				else if (o is Component c) c.gameObject.components.Remove (c);
			}
			Object.destroying.Clear ();
			Input.keysDown.Clear ();
			if (SceneManager.EndFrame ()) touching.Clear ();
		}

		static void Send (string message) {
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Call (b, message, null);
		}

		static MonoBehaviour[] Behaviours () {
			return Object.FindObjectsOfType<MonoBehaviour> ();
		}

		static void Remove (GameObject g) {
			g.destroyed = true;
			GameObject.all.Remove (g);
			if (g.transform.parent != null) g.transform.parent.children.Remove (g.transform);
			foreach (Transform child in g.transform.children.ToArray ()) Remove (child.gameObject);
		}

		static void Wake (MonoBehaviour b) {
			b.awake = true;
			Call (b, "Awake", null);
			if (b.enabled) Call (b, "OnEnable", null);
		}

		internal static void Activated (GameObject g) {
			foreach (Component c in g.components.ToArray ())
				if (c is MonoBehaviour b) {
					if (!b.awake) Wake (b);
					else if (b.enabled) Call (b, "OnEnable", null);
				}
			foreach (Transform child in g.transform.children.ToArray ())
				if (child.gameObject.activeSelf) Activated (child.gameObject);
		}

		// an object's coroutines stop when it is turned off
		internal static void Deactivated (GameObject g) {
			foreach (Component c in g.components)
				if (c is MonoBehaviour b) b.routines.Clear ();
			foreach (Transform child in g.transform.children) Deactivated (child.gameObject);
		}

		internal static void Resume (MonoBehaviour b, Timer r) {
			r.frame = frame;
			if (r.routine == null || !r.routine.MoveNext ()) {
				b.routines.Remove (r);
				return;
			}
			WaitForSeconds w = r.routine.Current as WaitForSeconds;
			// Any other yield, including a nested IEnumerator, resumes the next frame; Unity would
			// wait for the nested routine.
			r.time = (w == null) ? 0 : Time.time + w.seconds;
		}

		// a method called by name, private ones included
		internal static object Call (object target, string method, object value) {
			(Type, string) key = (target.GetType (), method);
			if (!methods.TryGetValue (key, out MethodInfo m))
				methods[key] = m = key.Item1.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try {
				return m.Invoke (target, m.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		// colliders taken as spheres; a pair with a trigger in it touches while they overlap
		static void Triggers () {
			List<Collider> colliders = new List<Collider> (Object.FindObjectsOfType<Collider> ());
			colliders.RemoveAll (c => !c.enabled);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// Unlike Unity, no Rigidbody is needed: any pair with a trigger counts once
					// the spheres overlap.
					if ((a.isTrigger || b.isTrigger) && Vector3.Distance (a.transform.position, b.transform.position) < a.radius + b.radius)
						now.Add ((a, b));
				}
			foreach ((Collider, Collider) p in now)
				if (!touching.Contains (p)) Touch (p, "OnTriggerEnter");
			foreach ((Collider, Collider) p in touching)
				if (!now.Contains (p)) Touch (p, "OnTriggerExit");
			touching = now;
		}

		static void Touch ((Collider a, Collider b) p, string message) {
			if (p.a.gameObject.activeInHierarchy) p.a.gameObject.SendMessage (message, p.b);
			if (p.b.gameObject.activeInHierarchy) p.b.gameObject.SendMessage (message, p.a);
		}
	}
}
