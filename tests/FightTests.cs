/*
 * Plays the first area through the Game helpers as a user would, one fight rule per test. Each
 * test opens it on a fresh save, sometimes with saved values such as Experience or Health set
 * first. It then types commands (click, wait, axis, key) and checks both the text and sounds those
 * commands report and the components it finds by name. All the tests count on the same layout: a
 * goblin straight ahead that is reached by walking forward, and a switched-off enemy at index 3
 * that walking backward brings within range.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests {

	/// <summary>
	/// Index 0 is the goblin ahead: Kill reports 'Goblin' and it is this entry whose health reaches
	/// 0.
	/// </summary>
	private static Enemy Enemy(int i) {
		return Game.Get<EnemyDisabler>("GameController").enemies[i];
	}

	/// <summary>
	/// One hit must land between 6 and 9 and show in white, while hits the player takes show in
	/// red.
	/// </summary>
	[Fact]
	public void AHitShowsItsNumberAndTheEnemyPanel() {
		Game.Area();
		Game.Approach();
		Game.Run("click Skill 1", "wait 0.5");
		Assert.InRange(int.Parse(Game.Text("Number Text")), 6, 9);
		Assert.Equal(Color.white, Game.Get<Text>("Number Text").color);
		Assert.Equal("Goblin", Game.Text("Enemy Name"));
		Assert.Equal("1", Game.Text("Enemy Level"));
		// After one hit of 6 to 9 the bar must sit between half and three quarters full.
		Assert.InRange(Game.Get<Image>("Enemy Bar").fillAmount, 0.5f, 0.75f);
		Assert.Contains("Number Text: (hidden)", Game.Run("wait 1"));
		Game.Run("click Skill 2", "wait 0.5");
		// After the second hit only Number itself is active, with no active object named
		// Number(Clone).
		Assert.True(Game.Shown("Number"));
		Assert.False(Game.Shown("Number(Clone)"));
		Assert.True(Game.Shown("Enemy Panel"));
		// The panel hides about five seconds after the last hit: 0.5 + 4.9 = 5.4 seconds after the
		// second click.
		Assert.Contains("Enemy Name: (hidden)", Game.Run("wait 4.9"));
	}

	[Fact]
	public void AKillRewardsThePlayerAndTheEnemyTurnsOff() {
		Game.Area();
		string shown = Game.Kill(out int hits);
		Assert.Contains("Killed Text: Killed 'Goblin' | <color=lime>XP +50</color>   <color=red>HP +10</color>   <color=cyan>ST +5</color>", shown);
		Assert.Contains("sound: Goblin Die", shown);
		Assert.Equal(50, Game.Stats.currentExperience);
		Assert.Equal(100, Game.Stats.currentHealth);
		// Stamina starts at 80, each hit costs 5 and the kill gives 5 back, so three hits leave 80
		// - 15 + 5 = 70.
		Assert.Equal(80 - 5 * hits + 5, Game.Stats.currentStamina);
		Assert.Equal(0, Enemy(0).currentHealth);
		// Two and a half seconds after the kill the goblin is switched off and marked fully dead.
		Game.Run("wait 2.5");
		Assert.False(Enemy(0).gameObject.activeSelf);
		Assert.True(Enemy(0).deadFull);
	}

	[Fact]
	public void AnEnemyNearByRunsAttacksAndStopsWhenThePlayerWalksAway() {
		Game.Area();
		Assert.Contains("sound: Goblin Run", Game.Run("axis Vertical 1", "wait 2.5"));
		string shown = Game.Run("axis Vertical 0", "wait 2");
		Assert.Contains("sound: Goblin Attack", shown);
		// The check matches a substring, so any health that starts with 9, such as 92, passes.
		Assert.Contains("Health Text: 9", shown);
		Assert.Equal(Color.red, Game.Get<Text>("Number Text").color);
		// The player walks back for 4 seconds and stops, and for the next 3 seconds the goblin
		// neither attacks nor moves.
		Game.Run("axis Vertical -1", "wait 4", "axis Vertical 0");
		Vector3 stands = Enemy(0).transform.position;
		Assert.DoesNotContain("Goblin Attack", Game.Run("wait 3"));
		Assert.Equal(stands, Enemy(0).transform.position);
	}

	[Fact]
	public void FullAvoidanceDodgesEveryHit() {
		Game.Area(("Avoid", 100));
		string shown = Game.Run("axis Vertical 1", "wait 2.5", "axis Vertical 0", "wait 2");
		Assert.Contains("sound: Goblin Attack", shown);
		Assert.Contains("Number Text: MISS", shown);
		// The goblin attacks but no Health Text line appears at all, so the shown health never
		// changed.
		Assert.DoesNotContain("Health Text", shown);
	}

	[Fact]
	public void DeathOpensThePausePanelForARestartOnly() {
		Game.Area(("Health", 1));
		string shown = Game.Run("axis Vertical 1", "wait 2.5", "axis Vertical 0");
		// The saved health of 1 is lost to the first hit, and the loop waits up to 5 more seconds
		// for the death sound.
		for (int i = 0; i < 5 && !shown.Contains("sound: Die"); i++) shown = Game.Run("wait 1");
		// The pause panel does not open at once but within the next 3 seconds, with Restart as its
		// only button.
		Assert.False(Game.Shown("Pause Panel"));
		shown = Game.Run("wait 3");
		Assert.Contains("Pause Text: YOU ARE DEAD!", shown);
		Assert.Contains("sound: Lose", shown);
		Assert.True(Game.Shown("Restart"));
		Assert.False(Game.Shown("Resume"));
		Assert.False(Game.Shown("Controls"));
		Assert.DoesNotContain("Goblin Attack", shown);
		// After Escape the panel is still shown and Time.timeScale stays 1.
		Game.Run("key esc");
		Assert.True(Game.Shown("Pause Panel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AKillCanRaiseOneLevelOrTwo() {
		// 870 + 50 = 920 experience reaches level 2, while on the second fresh save 2075 + 50 =
		// 2125 takes level 1 straight to 3.
		Game.Area(("Experience", 870));
		string shown = Game.Kill(out int hits);
		Assert.Contains("Level Text: 2", shown);
		Assert.Contains("Level Up: LEVEL UP!", shown);
		Assert.Equal(6, Game.Stats.statPoint);
		Assert.Equal(80, Game.Stats.currentStamina);
		Assert.Equal("2", Game.Saved("Level"));
		Assert.Contains("Level Up: (hidden)", Game.Run("wait 1.5"));
		Game.Area(("Experience", 2075));
		Assert.Contains("Level Text: 3", Game.Kill(out hits));
	}

	[Fact]
	public void AtLevelOneHundredExperienceIsIgnored() {
		// At level 100 the Stats panel reads MAXIMUM, the second click on Stats comes before the
		// kill, and the kill adds no experience.
		Game.Area(("Level", 100));
		Assert.Contains("Stats General: 100 (MAX) | MAXIMUM", Game.Run("click Stats"));
		Game.Run("click Stats", "wait 1");
		Assert.DoesNotContain("Level Text", Game.Kill(out int hits));
		Assert.Equal(0, Game.Stats.currentExperience);
		// one kill at 99 covers two levels' cost, but the cap holds
		Game.Area(("Level", 99), ("Experience", 75700));
		// 75700 + 50 = 75750 experience stops at level 100, which is also saved.
		Assert.Contains("Level Text: 100", Game.Kill(out hits));
		Assert.Equal("100", Game.Saved("Level"));
	}

	[Fact]
	public void AFarEnemyTurnsOnWithinNinetyUnits() {
		// Enemy 3 starts switched off, and three seconds of walking backward bring it close enough
		// to switch on.
		Game.Area();
		Assert.False(Enemy(3).gameObject.activeSelf);
		Game.Run("axis Vertical -1", "wait 3");
		Assert.True(Enemy(3).gameObject.activeSelf);
	}

	[Fact]
	public void TheBuffRaisesTheDamageByHalf() {
		Game.Area();
		Game.Approach();
		// Skill 5 comes first and Skill 1 follows 1.1 seconds later, and the 9-to-13 range is the
		// 6-to-9 range raised by half (6 × 1.5 = 9, 9 × 1.5 = 13.5).
		Game.Run("click Skill 5", "wait 1.1", "click Skill 1", "wait 0.5");
		Assert.InRange(int.Parse(Game.Text("Number Text")), 9, 13);
	}

	[Fact]
	public void ADeadEnemyIgnoresThePlayer() {
		Game.Area();
		Game.Kill(out int hits);
		// After the kill, walking forward past the goblin's spot plays no Goblin Run sound.
		Assert.DoesNotContain("Goblin Run", Game.Run("axis Vertical 1", "wait 0.5"));
	}

}
