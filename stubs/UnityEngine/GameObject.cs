// plain stand-in for the Unity engine: a scene object with its components
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public int layer;
		bool active = true;
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") {}

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
			AddComponent<Transform> ();
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was && !activeInHierarchy) Engine.Deactivated (this);
			else if (!was && activeInHierarchy) Engine.Activated (this);
		}

		// a RectTransform takes the place of the Transform
		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			if (c is Transform t) {
				components.Remove (transform);
				transform = t;
			}
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T t) return t;
			return default (T);
		}

		/// <summary>
		/// Searches the object and its children whether active or not in this stub, unlike Unity,
		/// which without includeInactive returns only components on active objects.
		/// </summary>
		public T GetComponentInChildren<T> () {
			T t = GetComponent<T> ();
			if (t != null) return t;
			foreach (Transform child in transform.children) {
				t = child.gameObject.GetComponentInChildren<T> ();
				if (t != null) return t;
			}
			return default (T);
		}

		// animation events call methods by name
		public void SendMessage (string method, object value = null) {
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour) Engine.Call (c, method, value);
		}

		public static GameObject Find (string name) {
			return all.Find (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A tag that no object carries gives null here, with no list of defined tags, unlike
		/// Unity, which throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return all.Find (g => g.tag == tag && g.activeInHierarchy);
		}

		// a copy with its children and components, as Instantiate makes it
		internal GameObject Clone (Transform parent) {
			GameObject g = new GameObject (name) { tag = tag, layer = layer, active = active };
			g.components.Clear ();
			foreach (Component c in components) {
				Component k = c.Copy (g);
				if (k is Transform t) g.transform = t;
				g.components.Add (k);
			}
			g.transform.SetParent (parent, false);
			foreach (Transform child in transform.children.ToArray ()) child.gameObject.Clone (g.transform);
			return g;
		}
	}
}
