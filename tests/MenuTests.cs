/*
 * These tests start the main menu with Game.Start and check the first-run defaults, language and
 * sound toggles, area unlocking, scene loading, quitting, music and a sliding panel.
 * Program.Start(Game.save) restarts the menu on the same saved store, so values set with
 * PlayerPrefs between starts are what the second start sees.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	[Fact]
	public void FirstRunWritesTheDefaultsAndASecondStartKeepsTheSave() {
		string shown = Game.Start();
		// Each key lines up by position with its expected default, so reordering one array breaks
		// the check.
		Assert.Equal(new[] { "1", "3", "10", "100", "80", "1" }, new[] { "Level", "StatPoint", "Strenght", "Health", "Stamina", "Sound" }.Select(Game.Saved));
		Assert.Contains("Area 1 Text: Area unlocked!", shown);
		Assert.Contains("Area 5 Text: Kill Demon Lord to unlock!", shown);
		PlayerPrefs.SetInt("Level", 7);
		// A restart keeps the 7 that was written and does not restore the default of 1.
		Program.Start(Game.save);
		Assert.Equal("7", Game.Saved("Level"));
	}

	[Fact]
	public void ALanguageButtonTranslatesTheTextsAndSavesIt() {
		Game.Start();
		string shown = Game.Run("click Spanish");
		Assert.Contains("Title: Elige un área", shown);
		Assert.Contains("Area 2 Text: ¡Mata Rey Duende para desbloquear!", shown);
		Assert.Contains("sound: Tab", shown);
		Assert.Equal("1", Game.Saved("Language"));
		// Clicking the language that is already active produces no output at all.
		Assert.Equal("", Game.Run("click Spanish"));
	}

	[Fact]
	public void TheSoundButtonMutesAndUnmutes() {
		Game.Start();
		Assert.Contains("Sound Icon: [Sound Off]", Game.Run("click Sound"));
		// Muting sets the global listener volume to 0 and saves 0.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("0", Game.Saved("Sound"));
		Assert.Contains("Sound Icon: [Sound On]", Game.Run("click Sound"));
		Assert.Equal("1", Game.Saved("Sound"));
	}

	[Fact]
	public void AreasUnlockByTheActiveQuest() {
		Game.Start();
		PlayerPrefs.SetInt("ActiveQuest", 30);
		// An ActiveQuest of 30 unlocks the areas up to 3, but not area 4.
		string shown = Program.Start(Game.save);
		Assert.Contains("Area 3: [3Snow]", shown);
		Assert.Contains("Area 3 Text: Area unlocked!", shown);
		Assert.Contains("Area 4: [Locked]", shown);
		Assert.Contains("Area 4 Text: Kill Rock Troll to unlock!", shown);
		Assert.True(Game.Get<Button>("Area 2").interactable);
		Assert.Contains("Area 4 is not interactable", Game.Run("click Area 4"));
		Assert.Equal(-216, Game.Get<RectTransform>("Scroll View").anchoredPosition.x);
	}

	[Fact]
	public void GoingToAnAreaShowsTheLoadingThenLoadsIt() {
		Game.Start();
		Game.Run("click Area 1", "wait 0.04");
		Assert.True(Game.Shown("Forest Enemies"));
		// After 0.04 s, the loading slider is partway. The scene with build index 1 loads after
		// 0.1 s more.
		Assert.InRange(Game.Get<Slider>("Loading Slider").value, 0.1f, 0.9f);
		Assert.Contains("scene: 1Forest", Game.Run("wait 0.1"));
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void TheQuitButtonQuits() {
		Game.Start();
		Assert.Contains("quit", Game.Run("click Quit"));
	}

	[Fact]
	public void BackMusicPlaysOneOfItsClipsAndGoes() {
		Assert.Matches("sound: Music [123]", Game.Start());
		// Once BackMusic has played a clip, its object no longer exists.
		Assert.Null(Game.Get<BackMusic>("BackMusic"));
	}

	[Fact]
	public void TheSlidingPanelOpensThenClosesAndTurnsOff() {
		Game.Start();
		Game.Run("click Credits", "wait 2");
		Assert.InRange(Game.Get<RectTransform>("Credits Panel").anchoredPosition.y, -1, 0);
		// A second click slides the panel back and hides it within 2 s.
		Assert.Contains("Credits Text: (hidden)", Game.Run("click Credits", "wait 2"));
	}

}
