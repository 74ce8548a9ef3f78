/*
 * These tests check the panel that Esc opens: time stops, input moves nothing, and each button
 * resumes, reloads, leaves or opens a store search.
 */
using UnityEngine;
using Xunit;

public class PauseTests {

	[Fact]
	public void EscPausesAndThePanelsButtonsResumeRestartAndLeave() {
		Game.Area();
		Assert.Contains("Pause Text: PAUSED", Game.Run("key esc"));
		Assert.Equal(0, Time.timeScale);
		Game.Run("axis Vertical 1", "wait 1", "axis Vertical 0");
		// With the time scale at 0, a second of full stick input leaves the player where it was.
		Assert.Equal(0, Game.Where("Player").z);
		Assert.Contains("Pause Text: (hidden)", Game.Run("click Resume"));
		Assert.Equal(1, Time.timeScale);
		Game.Run("click Stats", "click Upgrade Health");
		string shown = Game.Run("key esc", "click Restart");
		Assert.Contains("scene: 1Forest", shown);
		// Restart reloads the scene, but the health upgrade bought before it remains.
		Assert.Contains("Health Text: 110/110", shown);
		Assert.Contains("scene: 0Main", Game.Run("key esc", "click Main Menu"));
		// Leaving for the menu puts the time scale back to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MoreGamesOpensItsUrl() {
		Game.Area();
		Assert.Contains("url: market://search?q=pub:ixrono", Game.Run("key esc", "click More Games"));
	}

}
