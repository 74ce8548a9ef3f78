// plain stand-in for the Unity engine: saved values, written to the host's text file at each change
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, string> values = new Dictionary<string, string> ();
		static string path;

		// a line a key: its name, a tab, its value
		public static void Load (string file) {
			path = file;
			values.Clear ();
			if (File.Exists (file))
				foreach (string line in File.ReadAllLines (file)) {
					string[] kv = line.Split ('\t');
					values[kv[0]] = kv[1];
				}
		}

		public static bool HasKey (string key) {
			return values.ContainsKey (key);
		}

		public static int GetInt (string key) {
			return (int)GetFloat (key);
		}

		public static float GetFloat (string key) {
			return values.TryGetValue (key, out string v) ? float.Parse (v, CultureInfo.InvariantCulture) : 0;
		}

		public static void SetInt (string key, int value) {
			SetFloat (key, value);
		}

		public static void SetFloat (string key, float value) {
			values[key] = value.ToString (CultureInfo.InvariantCulture);
			if (path != null) File.WriteAllLines (path, values.Select (p => p.Key + "\t" + p.Value));
		}
	}
}
