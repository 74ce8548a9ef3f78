using UnityEngine;
using UnityEngine.UI;

// the texts that are not changed on runtime will changed here by the game language
public class Localizer : MonoBehaviour {

	/// <summary>
	/// In the game scene texts are set once and then this component is removed.
	/// </summary>
	public bool game; // true when used in the game scene
	public Obje[] objects;

	void Start () {
		if (game) 
		{
			int language = PlayerPrefs.GetInt ("Language");
			if (language > 0) 
			{
				SetTexts (language);
			}
			Text txt = GameObject.Find ("Slider Name").GetComponent<Text>();
			// Runs for every language, including 0.
			txt.text = GetComponent<QuestManager> ().localizer.SetName ("name", language);
			Destroy (this); // textes will changed only on start
		}
	}

	public void SetTexts (int language) { // set the texts by the language index
		for (int i = 0; i < objects.Length; i++) 
		{
			// Each Obje needs a string for the index, or this throws.
			string s = objects [i].strings [language];
			// "//" in a stored string marks a line break.
			objects [i].txt.text = s.Replace ("//", "\n");
		}
	}

	[System.Serializable]
	public class Obje { // the text for all of the 11 languages
		public Text txt;
		public string[] strings = new string[11];
	}
}
