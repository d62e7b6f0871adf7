/*
 * Opens the splash screen and main menu scenes and taps through their screens: world and level
 * selection, back navigation, sound, progress reset, trophies and the follow buttons. Checks are
 * made on visibility, positions, PlayerPrefs and logged lines. Within one test PlayerPrefs persist
 * across scene loads, so the sound test can toggle the same setting twice.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	/// <summary>
	/// Loads the main menu directly and waits 2 s for its intro animation to settle.
	/// </summary>
	static void OpenMenu() {
		Open("MainMenu");
		Do("wait 2");
	}

	[Fact]
	public void SplashConfiguresAdsThenLoadsTheMainMenu() {
		Open("SplashScreen");
		// At 0.7 s the splash has already configured both ad services, and by 0.9 s the main menu
		// has loaded.
		Do("wait 0.7");
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		Assert.Contains("AdColony configured", log);
		Assert.Contains("AdMob: InterstitialAd full_screen_commercial prepared", log);
		Do("wait 0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuAnimatesInAndTriesTheServices() {
		OpenMenu();
		// After the 2 s intro the logo rests at y 223 and the trophies button at x -5.
		Assert.Equal(223, Get<OTSprite>("logo").position.y, 3);
		Assert.Equal(-5, Get<OTSprite>("trophiesButton").position.x, 3);
		Assert.Contains("GA event: debug_game_started", log);
		Assert.Equal("G - Services: False", Get<OTTextSprite>("debug").text);
		Assert.Contains("AdMob: BannerAd in_game_banner prepared", log);
	}

	[Fact]
	public void PlayShowsTheWorldsAndALockedWorldOpensItsPopUp() {
		OpenMenu();
		Do("click play", "wait 1");
		Assert.True(Active("world1") && Active("world2") && Active("world3"));
		Assert.False(Active("play"));
		Do("click world2");
		Assert.True(Active("lockedWorldPopUp"));
		Do("click closeLockedWorld");
		Assert.False(Active("lockedWorldPopUp"));
		Do("click world1", "wait 1");
		Assert.True(Active("level1"));
	}

	[Fact]
	public void WorldsTwoAndThreeOpenAtSeventeenLevelsOfTheWorldBefore() {
		// 17 levels of world 1 unlock world 2, but 16 of world 2 leave world 3 locked.
		PlayerPrefs.SetInt("World1Unlocked", 17);
		PlayerPrefs.SetInt("World2Unlocked", 16);
		OpenMenu();
		Do("click play", "wait 1");
		Assert.False(Engine.FindAny("world2").transform.Find("lock").gameObject.activeSelf);
		Assert.True(Engine.FindAny("world3").transform.Find("lock").gameObject.activeSelf);
		Do("click world3");
		Assert.True(Active("lockedWorldPopUp"));
		Do("click closeLockedWorld", "click world2", "wait 1");
		// World 2 level images use medium1, where world 1 uses easy1.
		Assert.Equal("medium1", Get<OTSprite>("level1Image").image.name);
	}

	[Fact]
	public void LevelSelectNumbersTwentyButtonsAndLoadsOnlyUnlockedOnes() {
		PlayerPrefs.SetInt("World1Unlocked", 2);
		OpenMenu();
		Do("click play", "wait 1", "click world1", "wait 1");
		Assert.Equal("20", Get<OTTextSprite>("level20").text);
		// With World1Unlocked at 2, levels up to 3 are opaque and playable; level 4 is dimmed to
		// 0.3 and its tap loads nothing.
		Assert.Equal(1, Get<OTSprite>("level3").alpha);
		Assert.Equal(0.3f, Get<OTSprite>("level4").alpha);
		Assert.Equal("easy1", Get<OTSprite>("level5Image").image.name);
		Do("click level4", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Do("click level3");
		Assert.Equal("World1Level3", Application.loadedLevelName);
	}

	[Fact]
	public void BackReturnsFromEachScreenToTheOneBefore() {
		OpenMenu();
		Do("click play", "wait 1", "click world1", "wait 1", "click back", "wait 1");
		Assert.True(Active("world1"));
		Assert.False(Active("level1"));
		Do("click back", "wait 1");
		Assert.True(Active("play"));
		Assert.False(Active("world1"));
		Do("click options", "wait 1", "click back", "wait 1");
		Assert.True(Active("play"));
		Assert.False(Active("sound"));
		Do("click trophiesButton", "wait 1", "click back", "wait 1");
		Assert.True(Active("play"));
		Assert.False(Active("trophies"));
	}

	[Fact]
	public void SoundCheckButtonSavesTheStatusThatLevelsFollow() {
		// PlayerPrefs persist across both passes, so the first tap turns sound off (0) and the
		// second turns it back on (1).
		foreach (var (status, sounds) in new[] { (0, false), (1, true) }) {
			OpenMenu();
			Do("click options", "wait 1", "click sound");
			Assert.Equal(status, PlayerPrefs.GetInt("soundStatus", -1));
			int before = Count("OTSound: click");
			OpenLevel();
			Walk("one");
			// The log keeps growing, so click sounds are counted against the number seen before
			// the level opened.
			Assert.Equal(sounds, Count("OTSound: click") > before);
		}
	}

	[Fact]
	public void ResetAllLevelsZeroesProgressOnYesAndKeepsItOnNo() {
		PlayerPrefs.SetInt("World1Unlocked", 20);
		PlayerPrefs.SetInt("World2Unlocked", 5);
		PlayerPrefs.SetInt("World3Unlocked", 1);
		OpenMenu();
		// No closes the popup and keeps the progress. Yes writes 0 to all three worlds; the
		// fallback of -1 would catch a deleted key.
		Do("click options", "wait 1", "click resetLevels", "wait 0.1", "click no");
		Assert.False(Active("resetPopUp"));
		Assert.Equal(20, PlayerPrefs.GetInt("World1Unlocked", 0));
		Do("click resetLevels", "wait 0.1", "click yes");
		Assert.False(Active("resetPopUp"));
		foreach (string world in new[] { "World1", "World2", "World3" }) Assert.Equal(0, PlayerPrefs.GetInt(world + "Unlocked", -1));
	}

	[Fact]
	public void TrophiesShowEarnedOnesBrightAndTurnRows() {
		PlayerPrefs.SetInt("trophy1", 1);
		OpenMenu();
		Do("click trophiesButton", "wait 1");
		Trophy earned = Get<Trophy>("trophy1"), other = Get<Trophy>("trophy2");
		// An earned trophy is fully bright with its lock hidden; an unearned one is half bright
		// with its lock shown.
		Assert.Equal((1f, 0f), (earned.image.alpha, earned.lockedImage.alpha));
		Assert.Equal((0.5f, 1f), (other.image.alpha, other.lockedImage.alpha));
		Do("click trophiesNext", "wait 1.5");
		Assert.True(Active("trophy7"));
		Assert.False(Active("trophy1"));
		Do("click trophiesPrevious", "wait 1.5");
		Assert.True(Active("trophy1"));
		Assert.False(Active("trophy7"));
	}

	[Fact]
	public void FollowUsButtonsOpenTheirAddresses() {
		OpenMenu();
		Do("click facebook", "click twitter");
		// Each button logs an OpenURL line with its own address.
		Assert.Contains("OpenURL: https://www.facebook.com/", log);
		Assert.Contains("OpenURL: https://www.twitter.com/", log);
	}
}
