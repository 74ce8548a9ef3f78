/*
 * These tests kill enemies and walk into items to check quest counting, the move to the next
 * quest, experience rewards, saved progress and texts in the saved language.
 */
using UnityEngine;
using Xunit;

public class QuestTests {

	[Fact]
	public void KillsCountAndTheLastMovesTheChainOn() {
		Game.Area();
		Assert.Contains("Quest Text: Goblin 1/2", Game.Kill(out int hits));
		// Each kill toward the goal is saved right away as QuestProgress.
		Assert.Equal("1", Game.Saved("QuestProgress"));
		Game.Area(("QuestProgress", 1));
		// With progress seeded at 1, the second kill completes the goblin quest. The active quest
		// then moves to 1 with progress 0, and experience reaches 50 + 100.
		Assert.Contains("Quest Text: Mushroom 0/1", Game.Kill(out hits));
		Assert.Equal(50 + 100, Game.Stats.currentExperience);
		Assert.Equal("1", Game.Saved("ActiveQuest"));
		Assert.Equal("0", Game.Saved("QuestProgress"));
	}

	[Fact]
	public void WalkingIntoTheItemCollectsIt() {
		Game.Area(("ActiveQuest", 1));
		string shown = Game.Run("axis Horizontal 1");
		// Polls in 0.1 s steps, for up to 4 s, until the quest text changes on pickup.
		for (int i = 0; i < 40 && !shown.Contains("Quest Text"); i++) shown = Game.Run("wait 0.1");
		Assert.Contains("Quest Text: Zombie 0/1", shown);
		Assert.Contains("sound: Collect", shown);
		Assert.Equal(50, Game.Stats.currentExperience);
		Assert.False(Game.Shown("Mushroom"));
		// The collect effect appears where the item was and is gone a second later.
		Assert.Equal(new Vector3(8, 0, 0), Game.Where("Collect Effect"));
		Game.Run("wait 1");
		Assert.False(Game.Shown("Collect Effect"));
	}

	[Fact]
	public void OnlyTheActiveQuestsTargetCountsAndNothingPastTheLast() {
		Game.Area(("ActiveQuest", 1));
		// A goblin kill under the item quest gives 50 experience but leaves the quest text as it
		// is.
		Assert.DoesNotContain("Quest Text", Game.Kill(out int hits));
		Assert.Equal(50, Game.Stats.currentExperience);
		Game.Area(("ActiveQuest", 3));
		// ActiveQuest 3 is past the last quest, so the quest text is empty and the saved value
		// stays 3.
		Assert.Equal("", Game.Text("Quest Text"));
		Game.Kill(out hits);
		Assert.Equal(50, Game.Stats.currentExperience);
		Assert.Equal("3", Game.Saved("ActiveQuest"));
	}

	[Fact]
	public void TheGameShowsInTheSavedLanguage() {
		string shown = Game.Area(("Language", 1));
		Assert.Contains("Quest Text: Duende 0/2", shown);
		Assert.Contains("Slider Name: nombre", shown);
		Assert.True(Game.Shown("Seta"));
		Assert.Contains("Killed Text: Mataste a 'Duende'", Game.Kill(out int hits));
		Assert.Contains("Pause Text: PAUSA", Game.Run("key esc"));
		// SetName hands back "Dragon" unchanged for language 1.
		Assert.Equal("Dragon", Game.Get<EnemyLocalize>("Enemy Localize").SetName("Dragon", 1));
	}

}
