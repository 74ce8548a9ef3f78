/*
 * Drives the main menu. On first launch it seeds default saved player values, then reads the saved
 * language, sound and quest progress to unlock area buttons, label each area and scroll the list.
 * Areas unlock in blocks of fifteen quests, and locked ones name a boss to defeat. The language
 * and sound buttons update saved preferences and refresh the texts or icon at once. Choosing an
 * area activates its enemy group and loads the named scene asynchronously while a slider shows
 * progress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class MainMenu : MonoBehaviour {

	public EnemyLocalize enemyLocalize;
	private int language;
	private Localizer localizer;
	public Button[] areas;
	public Sprite[] areasUnlocked;
	public Text[] questTexts;
	public string[] bossNames;
	public Text area1;
	private int questLock;
	public GameObject loadingPanel;
	public Slider loadingSlider;
	private AudioSource sounder;
	public AudioClip tab;
	public RectTransform scrollview;
	public Image soundImage;
	public Sprite[] soundSprites;
	public GameObject[] areaEnemies;

	private void Start() {
		// The Level key serves as the first-run marker; the defaults are written only when it is
		// absent, so existing saves are kept.
		if (!PlayerPrefs.HasKey("Level")) {
			PlayerPrefs.SetInt("Language", 0);
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetFloat("Experience", 0);
			PlayerPrefs.SetInt("StatPoint", 3);
			PlayerPrefs.SetInt("Strenght", 10);
			PlayerPrefs.SetFloat("AttackSpeed", 0);
			PlayerPrefs.SetInt("MoveSpeed", 0);
			PlayerPrefs.SetFloat("Health", 100);
			PlayerPrefs.SetFloat("Stamina", 80);
			PlayerPrefs.SetFloat("Critic", 0);
			PlayerPrefs.SetFloat("Avoid", 0);
			PlayerPrefs.SetInt("ActiveQuest", 0);
			PlayerPrefs.SetInt("QuestProgress", 0);
			PlayerPrefs.SetFloat("Sound", 1);
		}
		localizer = GetComponent<Localizer>();
		AudioListener.volume = PlayerPrefs.GetFloat("Sound");
		SetSoundIcon();
		language = PlayerPrefs.GetInt("Language");
		// Language 0 is the set already shown, so translation only runs for other values.
		if (language > 0) localizer.SetTexts(language);
		questLock = PlayerPrefs.GetInt("ActiveQuest");
		// Scrolls the area list further as progress grows; thresholds 15, 30, 45 and 60 match the
		// unlock steps in SetAreaImages.
		if (questLock > 59) scrollview.anchoredPosition = new Vector2(-436, scrollview.anchoredPosition.y);
		else if (questLock > 44) scrollview.anchoredPosition = new Vector2(-391, scrollview.anchoredPosition.y);
		else if (questLock > 29) scrollview.anchoredPosition = new Vector2(-216, scrollview.anchoredPosition.y);
		else if (questLock > 14) scrollview.anchoredPosition = new Vector2(-40, scrollview.anchoredPosition.y);
		SetAreaImages();
		SetTexts();
		sounder = GetComponent<AudioSource>();
	}

	private void SetAreaImages() {
		// The threshold starts at -1 and rises by 15, giving 14, 29, 44 and 59; for example,
		// questLock 30 unlocks only the first two buttons (30 > 14, 30 > 29).
		int a = -1;
		for (int i = 0; i < 4; i++) {
			a += 15;
			if (questLock > a) {
				areas[i].interactable = true;
				areas[i].image.sprite = areasUnlocked[i];
			}
		}
	}

	private void SetTexts() {
		int a = -1;
		for (int i = 0; i < 4; i++) {
			a += 15;
			// Locked entries name the boss to kill, translated through enemyLocalize; unlocked
			// ones get the plain unlocked message.
			questTexts[i].text = (questLock > a) ? SetUnlockedText() : SetQuestText(enemyLocalize.SetName(bossNames[i], language));
		}
		// The first area has no quest gate, so it always reads as unlocked.
		area1.text = SetUnlockedText();
	}

	public void SetLanguage(int i) {
		// Reselecting the current language does nothing, not even the click sound.
		if (language != i) {
			PlayerPrefs.SetInt("Language", i);
			language = i;
			localizer.SetTexts(language);
			SetTexts();
			sounder.PlayOneShot(tab);
		}
	}

	public void GoLevel(string s) {
		loadingPanel.SetActive(true);
		// Any scene name outside the four cases keeps index 0, so areaEnemies must hold the first
		// area at 0 and the others at 1 to 4.
		int x = 0;
		switch (s) {
			case "2Desert": x = 1; break;
			case "3Snow": x = 2; break;
			case "4Rock": x = 3; break;
			case "5Hell": x = 4; break;
		}
		areaEnemies[x].SetActive(true);
		sounder.Play();
		StartCoroutine(LoadAsync(s));
	}

	private IEnumerator LoadAsync(string name) {
		AsyncOperation operation = SceneManager.LoadSceneAsync(name);
		// Copies load progress into the slider each frame until the scene switch completes.
		while (!operation.isDone) {
			yield return operation.isDone;
			loadingSlider.value = operation.progress;
		}
	}

	private string SetQuestText(string boss) {
		switch (language) {
			case 1: return "¡Mata " + boss + " para desbloquear!";
			case 2: return "Mater " + boss + " para desbloquear!";
			case 3: return "Убить " + boss + ", чтобы разблокировать!";
			case 4: return "解除の為に殺す " + boss;
			case 5: return "잠금 해제를 위해 " + boss + " 를 죽이세요!";
			case 6: return "杀死" + boss + "来解锁！";
			case 7: return "Töte " + boss + " zum Freischalten!";
			case 8: return boss + " öldür, kilidi aç";
			case 9: return "Tuez " + boss + " pour débloquer!";
			case 10: return "Uccidi " + boss + " per sbloccare!";
			default: return "Kill " + boss + " to unlock!";
		}
	}

	private string SetUnlockedText() {
		switch (language) {
			case 1: return "Área desbloqueado!";
			case 2: return "Área desbloqueado!";
			case 3: return "Площадь разблокирован!";
			case 4: return "面積がアンロック！";
			case 5: return "지역 잠금 해제!";
			case 6: return "区域解锁！";
			case 7: return "Bereich entriegelt!";
			case 8: return "Kilit açıldı!";
			case 9: return "Zone déverrouillée!";
			case 10: return "Zona sbloccato!";
			default: return "Area unlocked!";
		}
	}

	public void QuitGame() {
		Application.Quit();
	}

	public void ChangeSound() {
		// Sound is a two-state toggle: any nonzero volume becomes mute, and mute becomes full
		// volume.
		AudioListener.volume = (AudioListener.volume == 0f) ? 1f : 0f;
		PlayerPrefs.SetFloat("Sound", AudioListener.volume);
		SetSoundIcon();
	}

	private void SetSoundIcon() {
		// Casts the volume, 0 or 1 as this menu sets it, to an index, so soundSprites needs the
		// muted sprite first and the on sprite second.
		soundImage.sprite = soundSprites[(int)AudioListener.volume];
	}

}
