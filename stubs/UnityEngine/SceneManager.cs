// plain stand-in for the Unity engine: the host's scenes in build order, each laid out by a method of the host's
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		static List<(string name, Action layout)> scenes = new List<(string, Action)> ();
		static int active, next = -1;
		static AsyncOperation loading;

		public static void Add (string name, Action layout) {
			scenes.Add ((name, layout));
		}

		public static Scene GetActiveScene () {
			return new Scene { buildIndex = active, name = scenes[active].name };
		}

		public static void LoadScene (string name) {
			LoadScene (scenes.FindIndex (s => s.name == name));
		}

		// the scene's objects give way to the new scene's at the end of the frame
		public static void LoadScene (int buildIndex) {
			next = buildIndex;
		}

		public static AsyncOperation LoadSceneAsync (string name) {
			loading = new AsyncOperation { scene = scenes.FindIndex (s => s.name == name) };
			return loading;
		}

		internal static void Reset () {
			scenes.Clear ();
			next = -1;
			loading = null;
		}

		// true when a scene was loaded
		internal static bool EndFrame () {
			if (loading != null) {
				loading.progress += 0.25f;
				if (loading.progress >= 1) {
					loading.isDone = true;
					next = loading.scene;
					loading = null;
				}
			}
			if (next < 0) return false;
			foreach (GameObject g in GameObject.all) g.destroyed = true;
			GameObject.all.Clear ();
			active = next;
			next = -1;
			scenes[active].layout ();
			return true;
		}
	}
}
