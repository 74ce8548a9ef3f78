/*
 * These tests drive a loaded game area through scripted clicks, axis values, key presses and
 * waits, then check the HUD texts, object positions and stats that the Game helper reports. Each
 * test starts with Game.Area, which can seed saved values as name and value pairs. Later Run calls
 * go on in the same session, so each assertion depends on the input and time that came before it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests {

	[Fact]
	public void TheHudShowsTheFirstRunsStats() {
		string shown = Game.Area();
		Assert.Contains("Health Text: 100/100", shown);
		Assert.Contains("Stamina Text: 80/80", shown);
		Assert.Contains("Level Text: 1", shown);
		Assert.Contains("Slider Name: name", shown);
		shown = Game.Run("click Stats");
		// The first field follows the saved Strenght value and the fourth follows maximum health,
		// as the upgrade test shows when they become 59 and 110.
		Assert.Contains("Stats Attributes: 10 | 22 | 43 | 100 | 80 | %0 | %0", shown);
		Assert.Contains("Stats Points: You have 3 points", shown);
	}

	[Fact]
	public void RunningGoesFasterAndDrainsStaminaUntilItTurnsOff() {
		Game.Area(("Stamina", 2));
		Vector3 a = Game.Where("Player");
		Game.Run("axis Vertical 1", "wait 0.5");
		Vector3 b = Game.Where("Player");
		// A full stick for 0.5 s covers about 2 units, so walking runs near 4 units per second.
		Assert.InRange(b.z - a.z, 1.9f, 2.1f);
		string shown = Game.Run("click Run", "wait 0.5");
		// In the same 0.5 s, running covers about 3.1 units, roughly 1.55 times the walking
		// distance.
		Assert.InRange(Game.Where("Player").z - b.z, 3.0f, 3.2f);
		Assert.Contains("Run: [Running]", shown);
		// With a maximum of 2, half a second of running has used one stamina point.
		Assert.Contains("Stamina Text: 1/2", shown);
		// 1.6 s more empties the stamina, and the Run toggle falls back to walking without a
		// click.
		shown = Game.Run("wait 1.6");
		Assert.Contains("Run: [Walk]", shown);
		Assert.Contains("Stamina Text: 0/2", shown);
	}

	[Fact]
	public void FlyingClimbsAndLandingFalls() {
		Game.Area();
		// Tilting Mouse Y before flying sets the climb, and the half stick then flies for one
		// second.
		Game.Run("axis Mouse Y 10", "wait 0.5", "axis Mouse Y 0", "click Fly", "axis Vertical 0.5", "wait 1");
		float half = Game.Where("Player").z;
		Game.Run("axis Vertical 1", "wait 1");
		// a half-tilted stick flies at half the speed
		Assert.InRange(half / (Game.Where("Player").z - half), 0.4f, 0.6f);
		Game.Run("wait 2");
		// After 2 s more of flight, the player is still above the ground.
		Assert.True(Game.Where("Player").y > 0.2f);
		Game.Run("click Fly", "axis Vertical 0", "wait 1");
		// Landing and waiting one second brings the height back to exactly 0.
		Assert.Equal(0, Game.Where("Player").y);
	}

	[Fact]
	public void SkillsCostStaminaAndWaitForTheAttackAndTheirCooldown() {
		Game.Area(("Stamina", 17));
		// Skill 1 costs 5 stamina here, taking it from 17 to 12.
		Assert.Contains("Stamina Text: 12/17", Game.Run("click Skill 1"));
		Assert.True(Game.Shown("Cooldown 1"));
		Assert.Contains("Skill 1 is covered by its cooldown", Game.Run("click Skill 1"));
		// Right after skill 1, skill 2 spends nothing and leaves the stamina text unchanged.
		Assert.DoesNotContain("Stamina Text", Game.Run("click Skill 2"));
		Assert.Contains("Skill 4 is not interactable", Game.Run("click Skill 4"));
		// After one second, skill 2 goes through and costs 5 more, taking stamina from 12 to 7.
		Assert.Contains("Stamina Text: 7/17", Game.Run("wait 1", "click Skill 2"));
		// Skill 1's cooldown is still shown 1.8 s after its click and gone at 2.0 s.
		Game.Run("wait 0.8");
		Assert.True(Game.Shown("Cooldown 1"));
		Game.Run("wait 0.2");
		Assert.False(Game.Shown("Cooldown 1"));
	}

	[Fact]
	public void SkillFiveShowsTheBuffForThirtySeconds() {
		Game.Area();
		// The buff counts down in whole seconds and hides once 31 s have passed.
		Assert.Contains("Buff: 30s", Game.Run("click Skill 5", "wait 1"));
		Assert.Contains("Buff: 29s", Game.Run("wait 1"));
		Assert.Contains("Buff: (hidden)", Game.Run("wait 29"));
	}

	[Fact]
	public void StaminaAndHealthRegenerate() {
		Game.Area();
		// Out of 80, skill 1 leaves 75, and stamina has not regenerated yet after 2.9 s.
		Game.Run("click Skill 1", "wait 2.9");
		Assert.Equal(75, Game.Stats.currentStamina);
		Game.Run("wait 1");
		float f = Game.Stats.currentStamina;
		Game.Run("wait 1");
		// Once regeneration has started, stamina rises by 2 each second.
		Assert.Equal(f + 2, Game.Stats.currentStamina);
		Game.Stats.currentHealth = 97;
		// Health regenerates 1 per second, from 97 to 98, and five more seconds stop it at the 100
		// cap.
		Assert.Contains("Health Text: 98/100", Game.Run("wait 1"));
		Assert.Contains("Health Text: 100/100", Game.Run("wait 5"));
		Assert.Equal(100, Game.Stats.currentHealth);
	}

	[Fact]
	public void UpgradesSpendPointsAndSaveUpToTheirCaps() {
		Game.Area(("StatPoint", 5), ("Strenght", 59));
		string shown = Game.Run("click Stats", "click Upgrade Health");
		Assert.Contains("Stats Attributes: 59 | 22 | 43 | 110 | 80 | %0 | %0", shown);
		// Upgrading health raises the maximum by 10 and refills the current value to match.
		Assert.Contains("Health Text: 110/110", shown);
		Assert.Contains("Stats Points: You have 4 points", shown);
		Assert.Contains("sound: Upgrade", shown);
		Assert.Equal("110", Game.Saved("Health"));
		Assert.Equal("4", Game.Saved("StatPoint"));
		Game.Run("click Upgrade Strength");
		// One upgrade from a seeded 59 hides the Strength button.
		Assert.False(Game.Shown("Upgrade Strength"));
		Player player = Game.Get<Player>("Player");
		Game.Run("click Upgrade Move Speed", "click Upgrade Attack Speed");
		Assert.Equal(4.03f, player.moveSpeed);
		// One attack speed upgrade gives (1.5 + 0.02) / 2, which is 0.76.
		Assert.Equal((1.5f + 1 / 50f) / 2, player.cooldowns[0].speed);
	}

	[Fact]
	public void TheCameraTurnsAvoidsTheRockAndChangesMode() {
		Game.Area();
		Assert.InRange(Game.Where("Main Camera").z, -2.5f, 0);
		Game.Run("axis Mouse X 1", "wait 0.2", "axis Mouse X 0", "wait 1");
		// Turning with Mouse X 1 for 0.2 s swings the camera to about x = -4.
		Assert.InRange(Game.Where("Main Camera").x, -4.5f, -3.5f);
		Assert.Contains("Camera Text: Follow Mode", Game.Run("click Camera Mode"));
		// Follow mode sets the player's rotation speed to 1.7.
		Assert.Equal(1.7f, Game.Get<Player>("Player").rotationSpeed);
		// The camera mode text hides again within 3 s.
		Assert.Contains("Camera Text: (hidden)", Game.Run("wait 3"));
	}

	[Fact]
	public void TheMinimapFollowsAndZoomsWithinItsBounds() {
		Game.Area();
		Game.Run("axis Vertical 1", "wait 1");
		Assert.Equal(Game.Where("Player").z, Game.Where("Minimap Camera").z);
		// The minimap camera keeps the player's z position and stays 20 units above the player.
		Assert.Equal(Game.Where("Player").y + 20, Game.Where("Minimap Camera").y);
		Camera minimap = Game.Get<Camera>("Minimap Camera");
		Game.Run("click Zoom Out", "click Zoom Out", "click Zoom Out");
		Assert.Equal(70, minimap.orthographicSize);
		Game.Run("click Zoom In", "click Zoom In", "click Zoom In", "click Zoom In", "click Zoom In");
		// Five zoom-ins from 70 stop at 50, so the size is held at that lower bound.
		Assert.Equal(50, minimap.orthographicSize);
	}

}
