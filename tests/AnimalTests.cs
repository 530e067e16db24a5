/*
 * Checks each animal's behaviour in level 1 by moving the player, playing its clips and waiting,
 * then reading positions, playing clips, printed sounds, health and the static death counters. The
 * constructor taps play and then 1 before every test, so each one starts inside a fresh level.
 * Find throws when no object has the name, so disappearance is checked through Gone instead. The
 * expected values imply health starts at 100: one ten-point bite shows as 90 and as a red bar
 * scale of 0.9.
 */
using UnityEngine;
using Xunit;

public class AnimalTests : GameTest {
	public AnimalTests() {
		Run("tap play", "tap 1");
	}

	/// <summary>
	/// GameObject.Find returning null counts as gone, whereas Find would throw because First finds
	/// no match.
	/// </summary>
	static bool Gone(string name) {
		return GameObject.Find(name) == null;
	}

	/// <summary>
	/// The x scale of a bar object is its fill, and the asserts read it as health over 100, so 90
	/// gives 0.9.
	/// </summary>
	static float Bar(string name) {
		return Find(name).transform.localScale.x;
	}

	[Fact]
	public void DeerFleesFromAPlayerFiveToTwentyAwayAndIdlesOnArrival() {
		// At z 37 the player is 3 from the deer at 40, inside five, so the deer stays put; at 30
		// the gap is 10, so it runs, and after ten seconds it rests at 60, idling.
		Run("move Player 0 0 37", "wait 1");
		Assert.Equal(40, Find("Deer").transform.position.z);
		Run("move Player 0 0 30", "wait 0.1");
		Assert.True(Find("Deer").animation.IsPlaying("run"));
		Run("wait 10");
		Assert.Equal(60, Find("Deer").transform.position.z);
		Assert.True(Find("Deer").animation.IsPlaying("idle"));
	}

	[Fact]
	public void AnAttackInTheDeerTriggerKillsItOnceAndRestoresTheCameras() {
		Find("SideCamera").SetActive(true);
		Find("MainCamera").SetActive(false);
		// Standing on the deer and attacking must print the vibrate line and sound12 within the
		// first 0.1 seconds.
		string death = Run("move Player 0 0 40", "play Player attack", "wait 0.1");
		Assert.Contains("device: vibrate", death);
		Assert.Contains("sound: HudCamera plays sound12", death);
		Assert.True(Find("Deer").animation.IsPlaying("death"));
		// A second attack on the dying deer must not count a second death.
		Run("play Player attack", "wait 1");
		Assert.Equal(1, StaticVariables.NoofAnimalsDied);
		Assert.False(Find("SideCamera").activeSelf);
		Assert.True(Find("MainCamera").activeSelf);
		// Counting from the killing attack, after 0.1 + 1 + 3.8 = 4.9 seconds the deer is still
		// there, and by 5.0 it has been removed.
		Run("wait 3.8");
		Assert.False(Gone("Deer"));
		Run("wait 0.2");
		Assert.True(Gone("Deer"));
	}

	[Fact]
	public void CrocodileChasesWithinFiftyAndItsBitesCostTenAtMostEveryFiveSeconds() {
		// At x 45 the player is 55 from the crocodile at 100, beyond fifty, so it stays and swims;
		// at 60 the gap is 40, and within nine seconds it reaches the player and bites.
		Run("move Player 45 0 0", "wait 1");
		Assert.Equal(100, Find("Crocodile").transform.position.x);
		Assert.True(Find("Crocodile").animation.IsPlaying("swim"));
		Assert.Contains("sound: HudCamera plays sound1", Run("move Player 60 0 0", "wait 9"));
		Assert.Equal(90, StaticVariables.mHealth);
		Assert.Equal(0.9f, Bar("red"));
		// In the next four seconds sound1 prints exactly once while health stays 90; the second
		// ten-point bite lands only in the following four, so damage keeps a five-second gap.
		Assert.Equal(1, Count(Run("wait 4"), "sound: HudCamera plays sound1"));
		Assert.Equal(90, StaticVariables.mHealth);
		Run("wait 4");
		Assert.Equal(80, StaticVariables.mHealth);
	}

	[Fact]
	public void TwoStrikesKillTheCrocodileOnce() {
		// Twelve seconds lets the crocodile arrive before the first strike, and each strike takes
		// half of its bar: 1, then 0.5, then 0.
		Run("move Player 60 0 0", "wait 12", "play Player attack", "wait 0.2");
		Assert.Equal(0.5f, Bar("CrocodileRed"));
		Assert.Contains("sound: HudCamera plays sound12", Run("wait 5", "play Player attack", "wait 0.2"));
		Assert.Equal(0, Bar("CrocodileRed"));
		Assert.Equal(1, StaticVariables.NoofAnimalsDied);
		// isDeathAppear is set on the kill and cleared within two seconds, by which time the
		// crocodile is also gone.
		Assert.True(StaticVariables.isDeathAppear);
		Run("wait 2");
		Assert.True(Gone("Crocodile"));
		Assert.False(StaticVariables.isDeathAppear);
	}

	[Fact]
	public void TuskElephantCombosWithinEightForTenEveryFiveSecondsAndTheFourthHitKillsIt() {
		// At x -95 the elephant starts its combo at once, taking health from 100 to 90, and five
		// seconds later to 80.
		Run("move Player -95 0 0", "wait 0.1");
		Assert.True(Find("Elephant").animation.IsPlaying("TuskComboAttack"));
		Assert.Equal(90, StaticVariables.mHealth);
		Run("wait 5");
		Assert.Equal(80, StaticVariables.mHealth);
		for (int hit = 1; hit <= 4; hit++) {
			Assert.Equal(0, StaticVariables.NoofAnimalsDied);
			// Each pass moves the player in to -98, strikes with attackNail and steps out to -90.
			// Deaths stay 0 before every pass and reach 1 only after the fourth.
			Run("move Player -98 0 0", "wait 0.1", "play Player attackNail", "wait 1.1", "move Player -90 0 0", "wait 0.1");
		}
		Assert.Equal(1, StaticVariables.NoofAnimalsDied);
		// Blood(Clone) is still present after the kill, and even with the player back within range
		// the dead elephant plays no combo; it is removed within 3.5 seconds.
		Assert.False(Gone("Blood(Clone)"));
		Run("move Player -95 0 0", "wait 0.5");
		Assert.False(Find("Elephant").animation.IsPlaying("TuskComboAttack"));
		Run("wait 3");
		Assert.True(Gone("Elephant"));
	}

	[Fact]
	public void StatueElephantSoundsOnStartCostsTwentyEveryFiveSecondsAndNoComboAfterDeath() {
		// Tapping pause and then restart prints sound13 twice in all.
		Assert.Equal(2, Count(Run("tap PauseButton", "tap restart"), "sound: HudCamera plays sound13"));
		// Next to the statue elephant one combo costs twenty, taking health from 100 to 80. After
		// four strikes health ends at 60, and once the statue is dead it stops its combo.
		Run("move Player 0 0 -98", "wait 0.1");
		Assert.Equal(80, StaticVariables.mHealth);
		for (int hit = 1; hit <= 4; hit++) {
			Assert.Equal(0, StaticVariables.NoofAnimalsDied);
			Run("play Player attackNail", "wait 3.1");
		}
		Assert.Equal(1, StaticVariables.NoofAnimalsDied);
		Assert.Equal(60, StaticVariables.mHealth);
		Run("wait 0.5");
		Assert.False(Find("StatueElephant").animation.IsPlaying("TuskComboAttack"));
	}

	[Fact]
	public void ChasingElephantChasesOnceWithinTwentyAndAttacksWithinTen() {
		// At z 75 the player is 25 from the chasing elephant at 100, beyond twenty, so it holds
		// still. Stepping to 85, which is 15 away, starts the chase, and the chase keeps going
		// after the player drops back to 50.
		Run("move Player -100 0 75", "wait 1");
		Assert.Equal(100, Find("ChasingElephant").transform.position.z);
		Run("move Player -100 0 85", "wait 0.1", "move Player -100 0 50", "wait 1");
		Assert.True(Find("ChasingElephant").transform.position.z < 97);
		Assert.Contains("sound: HudCamera plays sound1", Run("wait 12"));
		Assert.Equal(90, StaticVariables.mHealth);
		Assert.Equal(0.9f, Bar("red"));
	}

	[Fact]
	public void ChasingElephantTakesThirtyAStrikeSoTheFourthKillsIt() {
		// Each strike takes 0.3 off the bar, from 1 to 0.7, 0.4 and 0.1, compared to three decimal
		// places. The fourth strike kills the elephant and hides the bar.
		Run("move Player -100 0 85", "wait 5");
		foreach (float bar in new[] { 0.7f, 0.4f, 0.1f }) {
			Run("play Player attack", "wait 3.1");
			Assert.Equal(bar, Bar("ChasingElephantRed"), 3);
		}
		Assert.Contains("sound: HudCamera plays sound12", Run("play Player attack", "wait 0.5"));
		Assert.False(Find("ChasingElephantRed").activeSelf);
		Assert.Equal(1, StaticVariables.NoofAnimalsDied);
		Assert.True(StaticVariables.isDeathAppear);
		Run("wait 1");
		Assert.False(StaticVariables.isDeathAppear);
	}
}
