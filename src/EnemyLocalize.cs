using UnityEngine;

// the names of enemies and items in the 11 languages, found by their english name
public class EnemyLocalize : MonoBehaviour {

	public Entry[] names;

	/// <summary>
	/// A name the table doesn't hold comes back unchanged.
	/// </summary>
	public string SetName(string name, int language) {
		foreach (Entry e in names) {
			if (e.strings[0] == name) return e.strings[language];
		}
		return name;
	}

	[System.Serializable]
	public class Entry { // one name in all of the 11 languages
		public string[] strings = new string[11];
	}
}
