// plain stand-in for the Unity engine: opened URLs and quitting, recorded for the host
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		public static List<string> opened = new List<string> ();
		public static bool quitting;

		public static void OpenURL (string url) {
			opened.Add (url);
		}

		public static void Quit () {
			quitting = true;
		}
	}
}
