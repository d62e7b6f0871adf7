/*
 * Drives level scenes through the Play base, tapping tiles with Walk and reading the game's
 * running sum and current tile, to pin down each tile type's rules: which taps are accepted, how
 * values add up, and how locks, lights, semaphores, sliders, teleports, break points and changers
 * react to a step. xUnit builds a new instance per test, so the Play constructor clears
 * PlayerPrefs and the ad counters before every one. Most tests use OpenLevel, which prepares the
 * interstitial and waits out the eight-second intro. Tests that call Open directly check the intro
 * itself, or state changed before the intro ends.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play {
	[Fact]
	public void LoadingALevelRecordsTheTrophyOfEachTileType() {
		Open("World1Level2");
		// Ids 1 to 17 must each read 1 straight after the load, before any tap; the fallback of 0
		// makes an unset key fail.
		Assert.All(Enumerable.Range(1, 17), id => Assert.Equal(1, PlayerPrefs.GetInt("trophy" + id, 0)));
	}

	[Fact]
	public void IntroFadesTheIndicatorThenBringsInTheTilesAndSelection() {
		// Open alone skips the splash screen, so the interstitial is prepared here first, just as
		// OpenLevel does it.
		AdvertisementManager.prepareAdMobInterstitialAds();
		Open("World1Level2");
		Do("wait 1.5");
		// At 1.5 s the indicator is mid-fade and the selection is still hidden; at 8.5 s the fade
		// is done and lightA, which starts locked, sits at 0.1.
		Assert.InRange(Get<OTSprite>("levelIndicator").alpha, 0.1f, 0.9f);
		Assert.False(Active("selectIndicator"));
		Do("wait 7");
		Assert.Equal((0f, 0f), (Get<OTSprite>("levelIndicator").alpha, Get<OTSprite>("topMask").alpha));
		Assert.Equal(1, Get<OTSprite>("one").alpha);
		Assert.Equal(0.1f, Get<OTSprite>("lightA").alpha, 3);
		Assert.True(Active("selectIndicator"));
	}

	[Fact]
	public void StepsOnNeighboursAddTheirValuesAndOthersAreRefused() {
		OpenLevel();
		Walk("empty");
		// The empty tile adds 0; glass then double bring the sum to 2, and the left glass tile is
		// destroyed.
		Assert.Equal(("empty", 0), (current, sum));
		Walk("glass", "double");
		Assert.Equal(("double", 2), (current, sum));
		Assert.Equal("2", Get<OTTextSprite>("currentValue").text);
		Assert.Null(Engine.FindAny("glass"));
		// lightB is not a neighbour of double, so the tap is refused: current tile and sum stay
		// the same, and the refusal message is logged.
		Walk("lightB");
		Assert.Equal(("double", 2), (current, sum));
		Assert.Contains("Imposbile Movements!", log);
	}

	[Fact]
	public void FinishRecordsProgressShowsTheResultAndTheNextLevelLoads() {
		OpenLevel();
		// On a fresh profile, finishing level 2 of world 1 sets World1Unlocked to 2;
		// resultMessage1 is kept for level 20.
		Walk("one", "two", "three", "finish");
		Do("wait 6");
		Assert.Equal(2, PlayerPrefs.GetInt("World1Unlocked", 0));
		Assert.True(Active("resultPopUp") && Active("nextLevel"));
		Assert.False(Active("resultMessage1"));
		Do("click nextLevel");
		Assert.Equal("World1Level3", Application.loadedLevelName);
	}

	[Fact]
	public void FinishNeedsTheExactSumAndNeverLowersProgress() {
		// Progress is preset to 5, so finishing level 2 could only lower it.
		PlayerPrefs.SetInt("World1Unlocked", 5);
		OpenLevel();
		// This path reaches three with a sum of 9, and the finish refuses it, so no popup appears;
		// the plain path one, two, three is accepted.
		Walk("one", "glass", "double", "two", "three", "finish");
		Do("wait 6");
		Assert.Equal(("three", 9), (current, sum));
		Assert.False(Active("resultPopUp"));
		OpenLevel();
		Walk("one", "two", "three", "finish");
		Do("wait 6");
		Assert.True(Active("resultPopUp"));
		Assert.Equal(5, PlayerPrefs.GetInt("World1Unlocked", 0));
	}

	[Fact]
	public void LevelTwentyShowsTheClosingMessagesAndLeadsToTheNextWorld() {
		OpenLevel("World1Level20");
		Walk("one", "two", "three", "finish");
		Do("wait 6");
		Assert.True(Active("resultMessage1") && Active("resultMessage2"));
		// On level 20 the nextLevel button is hidden, and nextWorld leads to the first level of
		// world 2.
		Assert.False(Active("nextLevel"));
		Do("click nextWorld");
		Assert.Equal("World2Level1", Application.loadedLevelName);
	}

	[Fact]
	public void PauseMenuContinuesRestartsOrLeavesAndTheHintCloses() {
		OpenLevel();
		Do("click pause");
		Assert.True(Active("pauseMenu"));
		Do("click continue");
		Assert.False(Active("pauseMenu"));
		// The hint popup needs 0.1 s after the tap before it is active.
		Do("click hint", "wait 0.1");
		Assert.True(Active("hintPopUp"));
		Do("click hintContinue");
		Assert.False(Active("hintPopUp"));
		Walk("one");
		// Restart reloads the same scene, and the sum gathered by the earlier step goes back to 0.
		Do("click pause", "click restart", "wait 0.1");
		Assert.Equal(("World1Level2", 0), (Application.loadedLevelName, sum));
		Do("click pause", "click mainMenu");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void HeartOpensOnlyOnceBothHalvesAreSteppedOn() {
		OpenLevel();
		// With only the left half stepped on, the heart refuses the tap and the player stays on
		// halfLeft.
		Walk("empty", "halfLeft", "heart");
		Assert.Equal("halfLeft", current);
		Walk("unlocker", "locked", "teleport", "double", "halfRight", "heart");
		Assert.Equal("heart", current);
	}

	[Fact]
	public void LightSwapsWhichGroupIsUnlockedOnEachStep() {
		OpenLevel();
		// At the start lightA is locked and lightB is open; each step on light swaps them, and
		// inactiveFields plus 0.5 s restores the start.
		Field first = Get<Field>("lightA"), second = Get<Field>("lightB");
		Assert.Equal((true, false), (first.locked, second.locked));
		Walk("one", "two", "three", "four", "light");
		Assert.Equal((false, true), (first.locked, second.locked));
		Assert.Equal(1, first.field.alpha);
		Get<LightField>("light").inactiveFields();
		Do("wait 0.5");
		Assert.Equal((true, false), (first.locked, second.locked));
		Walk("four", "light");
		Assert.Equal((false, true), (first.locked, second.locked));
	}

	[Fact]
	public void LocksCountLockedAndLightTogetherAndUnlocksClampAtZero() {
		Open("World1Level2");
		Field tile = Get<Field>("four");
		// Locked and on-light count as two locks. The counts run 2, 1 (locked), 0, then clamp at
		// 0, so the single increment that follows locks the tile again. Without the clamp the
		// count would reach -1, and that increment would leave the tile open.
		tile.locked = tile.isOnLight = true;
		Do("wait 0.1");
		tile.decrementLockField();
		Assert.True(tile.locked);
		tile.decrementLockField();
		tile.decrementLockField();
		Assert.False(tile.locked);
		tile.incrementLockField();
		Assert.True(tile.locked);
	}

	[Fact]
	public void SemaphoreCyclesOnEveryStepAndOnlyGreenCanBeEntered() {
		OpenLevel();
		var semaphore = Get<SemaphoreField>("semaphore");
		var seen = new List<SemaphoreField.SemaphoreState>();
		// The state is recorded after every step except the first. The first semaphore tap, at
		// state 1, is refused and leaves the state as it was; the last, at state 2, is accepted.
		foreach (string tile in new[] { "empty", "glass", "double", "four", "light", "semaphore", "four", "double", "halfRight", "twoThree", "semaphore" }) {
			Walk(tile);
			if (tile != "empty") seen.Add(semaphore.semaphoreState);
			// This checks that the steps leading up to the semaphore were all accepted.
			if (tile == "light") Assert.Equal("light", current);
		}
		Assert.Equal(new[] { 1, 2, 0, 1, 1, 2, 0, 1, 2, 2 }, seen.Select(s => (int)s));
		Assert.Equal("semaphore", current);
	}

	[Fact]
	public void TeleportMovesThePlayerOnAndTapsWaitForIt() {
		OpenLevel();
		Walk("empty", "halfLeft", "unlocker", "locked");
		// The breakPoint tap comes straight after the teleport tap, inside the same move. The
		// player still ends on four, and the sum stays at the 5 the path had reached.
		Do("click teleport", "click breakPoint", "wait 0.6");
		Assert.Equal(("four", 5), (current, sum));
	}

	[Fact]
	public void BreakPointRelaysOnceAddingItsValue() {
		OpenLevel();
		// The path reaches breakPoint with 7. The relay adds 1 and lands on two with 8, and the
		// mark is hidden.
		Walk("one", "glass", "double", "halfRight", "twoThree", "breakPoint");
		Do("wait 0.5");
		Assert.Equal(("two", 8), (current, sum));
		Assert.False(Active("breakPointMark"));
		// On the second visit the spent break point does not relay, and the player stays on it.
		Walk("double", "halfRight", "twoThree", "breakPoint");
		Do("wait 0.5");
		Assert.Equal("breakPoint", current);
	}

	[Fact]
	public void BreakPointOfMinusOneRelaysTheCurrentSum() {
		OpenLevel();
		// With -1 the relay adds the current sum, so 7 + 7 = 14.
		Get<BreakPointField>("breakPoint").valueField = -1;
		Walk("one", "glass", "double", "halfRight", "twoThree", "breakPoint");
		Do("wait 0.5");
		Assert.Equal(("two", 14), (current, sum));
	}

	[Fact]
	public void TeleportOntoASliderGoesToItsCurrentTile() {
		OpenLevel();
		var teleport = Get<TeleportField>("teleport");
		// When the target is a slider, the player lands on the slider tile that is active at that
		// step, here slideA.
		teleport.isTargetOnSlider = true;
		teleport.slider = Get<SliderFieldControl>("slider");
		Walk("empty", "halfLeft", "unlocker", "locked", "teleport");
		Assert.Equal("slideA", current);
	}

	[Fact]
	public void TwoThreeFlipsOnEveryStepButTheOneOntoIt() {
		OpenLevel();
		var tile = Get<OTSprite>("twoThree");
		var seen = new List<string>();
		// The image flips on each step and holds on the step onto the tile itself: two, three,
		// two, three, three.
		foreach (string step in new[] { "one", "glass", "double", "halfRight", "twoThree" }) {
			Walk(step);
			seen.Add(tile.image.name);
		}
		Assert.Equal(new[] { "two", "three", "two", "three", "three" }, seen);
		Assert.Equal(7, sum);
	}

	[Fact]
	public void ChangerTurnsItsTilesIntoTwosAndBreaksWhenLeft() {
		OpenLevel();
		// A null entry in the list must not stop the change of the other tiles.
		Get<ChangerField>("changer").fieldForChange.Add(null);
		Walk("one", "two", "three", "four", "changer");
		Assert.Equal(2, Get<NumberField>("four").valueField);
		Assert.Equal("two", Get<OTSprite>("four").image.name);
		Walk("four");
		// The changer is destroyed once the player leaves it.
		Assert.Equal(12, sum);
		Assert.Null(Engine.FindAny("changer"));
	}

	[Fact]
	public void ChangerRestylesTheWholeSliderAndKeepsItsHiddenTilesHidden() {
		// setUp runs before the first frame. It adds a hidden fourth slide and points the changer
		// at the slider's first three tiles.
		OpenLevel(setUp: () => {
			var slider = Get<SliderFieldControl>("slider");
			var bare = OT.CreateObject("slideD").GetComponent<OTSprite>();
			bare.position = new Vector2(240, -160);
			slider.sliderField.Add(bare);
			Get<ChangerField>("changer").fieldForChange = slider.sliderField.Take(3).Select(t => t.GetComponent<Field>()).ToList();
		});
		Walk("one", "two", "three", "four", "changer");
		Assert.Equal(new[] { 2, 2, 2 }, new[] { "slideA", "slideB", "slideC" }.Select(n => Get<NumberField>(n).valueField));
		// The changer revalues the three listed slides and leaves slideD inactive.
		Assert.False(Active("slideD"));
	}

	[Fact]
	public void UnlockerOpensItsTargetHidesThePadlockAndBreaksWhenLeft() {
		OpenLevel();
		// The unlocker opens locked and hides the padlock, so locked becomes reachable with 5; the
		// unlocker is destroyed once left.
		Walk("empty", "halfLeft", "unlocker");
		Assert.False(Get<Field>("locked").locked);
		Assert.False(Active("padlock"));
		Walk("locked");
		Assert.Equal(("locked", 5), (current, sum));
		Assert.Null(Engine.FindAny("unlocker"));
	}

	[Fact]
	public void SliderMovesOneSlotPerStepBouncingAtTheEnds() {
		OpenLevel();
		var slider = Get<SliderFieldControl>("slider");
		var slides = new[] { "slideA", "slideB", "slideC" };
		// Positions are joined into one string, so the check below shows the sprites never move;
		// only the active index changes.
		string Slots() => string.Join(" ", slides.Select(n => Get<OTSprite>(n).position));
		string slots = Slots();
		var seen = new List<int>();
		foreach (string tile in new[] { "one", "two", "three", "four", "light" }) {
			Walk(tile);
			seen.Add(slider.currentActiveFieldIndex);
			Assert.Equal(slots, Slots());
		}
		// The index starts at 0, climbs to 2, bounces back to 0, then rises again; only the active
		// slide is shown.
		Assert.Equal(new[] { 1, 2, 1, 0, 1 }, seen);
		Assert.Equal((false, true, false), (Active("slideA"), Active("slideB"), Active("slideC")));
	}

	[Fact]
	public void ABrokenSliderStopsAndReleasesTheWait() {
		OpenLevel();
		// Object.Destroy takes effect at the end of the frame, so the 0.1 s wait lets it finish.
		// Moves must then still go through, with the index held at 0.
		Object.Destroy(Engine.FindAny("slideA"));
		Do("wait 0.1");
		Walk("one", "two");
		Assert.Equal("two", current);
		Assert.Equal(0, Get<SliderFieldControl>("slider").currentActiveFieldIndex);
	}

	[Fact]
	public void TutorialWalksThePointerAndNextShowsTheWrongMoveTutorial() {
		AdvertisementManager.prepareAdMobInterstitialAds();
		Open("World1Level1");
		Do("wait 1.2");
		// After 1.2 s the mask sits over tile one, and the calculator and increase texts show the
		// first step.
		Assert.Equal(Get<OTSprite>("one").position, Get<OTSprite>("mask1").position);
		Assert.Equal("1", Get<OTTextSprite>("calculator1").text);
		Assert.Equal("+ 1", Get<OTTextSprite>("increase1").text);
		Do("click next1");
		Assert.Equal((false, true), (Active("tutorial1"), Active("tutorial2")));
		Do("wait 1.85");
		Assert.True(Active("wrongMove2"));
	}

	[Fact]
	public void InterstitialShowsAfterEveryThirdCompletedLevel() {
		Open("SplashScreen");
		// The level is reached through the splash screen and the menus, as a player would. The 8 s
		// waits cover each level's intro.
		Do("wait 1", "click play", "wait 1", "click world1", "wait 1", "click level1", "wait 8");
		for (int level = 1; level <= 3; level++) {
			Assert.Equal(0, Count("AdMob: showing interstitial"));
			Walk("one", "two", "three", "finish");
			Do("wait 6");
			if (level < 3) Do("click nextLevel", "wait 8");
		}
		// No interstitial shows after the first two finishes, and exactly one shows after the
		// third; the next tap starts another load.
		Assert.Equal(1, Count("AdMob: showing interstitial"));
		int loads = Count("AdMob: loading interstitial");
		Do("click nextLevel", "wait 0.1");
		Assert.Equal(loads + 1, Count("AdMob: loading interstitial"));
	}

	[Fact]
	public void AdTimeComesOnEveryThirdCompletedLevelOnly() {
		var due = new List<bool> { AdvertisementManager.isShowComercialTime() };
		for (int i = 0; i < 6; i++) {
			AdvertisementManager.incrementLevelCompleted();
			due.Add(AdvertisementManager.isShowComercialTime());
		}
		// The counter starts at 0 from the Play constructor, so the ad is due only at 3 and 6
		// completions.
		Assert.Equal(new[] { false, false, false, true, false, false, true }, due);
	}
}
