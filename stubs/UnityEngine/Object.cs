// plain stand-in for the Unity engine: the base of its objects, with deferred destroys
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal static List<Object> destroying = new List<Object> ();
		internal bool destroyed;
		public virtual string name { get; set; }

		// carried out at the end of the frame
		public static void Destroy (Object o) {
			destroying.Add (o);
		}

		public static GameObject Instantiate (GameObject original) {
			GameObject g = original.Clone (null);
			g.name = original.name + "(Clone)";
			if (g.activeInHierarchy) Engine.Activated (g);
			return g;
		}

		// the components of a type on active objects
		public static T[] FindObjectsOfType<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (GameObject g in GameObject.all)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T t) found.Add (t);
			return found.ToArray ();
		}

		// false for null or destroyed, as in "if (cam)"
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}
	}
}
