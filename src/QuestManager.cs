using UnityEngine;
using UnityEngine.UI;

// one chain of quests across the areas, saved as ActiveQuest and QuestProgress
public class QuestManager : MonoBehaviour {

	public EnemyLocalize localizer;
	public Quest[] quests;
	public Text questText;
	private int active, progress, language;

	private void Start() {
		language = PlayerPrefs.GetInt("Language");
		active = PlayerPrefs.GetInt("ActiveQuest");
		progress = PlayerPrefs.GetInt("QuestProgress");
		SetText();
	}

	/// <summary>
	/// name is already in the chosen language; returns the quest's experience when the kill or
	/// pick-up completes it, otherwise 0.
	/// </summary>
	public float KilledEnemy(string name) {
		if (active >= quests.Length || name != localizer.SetName(quests[active].name, language)) return 0;
		float experience = 0;
		progress++;
		if (progress == quests[active].count) {
			experience = quests[active].experience;
			active++;
			progress = 0;
			PlayerPrefs.SetInt("ActiveQuest", active);
		}
		PlayerPrefs.SetInt("QuestProgress", progress);
		SetText();
		return experience;
	}

	private void SetText() {
		questText.text = (active < quests.Length) ? localizer.SetName(quests[active].name, language) + " " + progress + "/" + quests[active].count : "";
	}

	[System.Serializable]
	public class Quest { // what to kill or collect, by its english name
		public string name;
		public int count;
		public float experience;
	}
}
