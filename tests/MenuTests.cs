/*
 * Checks the main menu and the level selection: the ad and music lines printed on load, the sound
 * toggle, the buttons' clicks and scene loads, and which levels are locked. Some tests first set
 * private static state by reflection, or values in PlayerPrefs, to reach a case such as a fresh
 * banner or three unlocked levels.
 */
using System.Reflection;
using GssAdSdk;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void MenuRequestsTheAdMobBannerOnceWithMusicAndAnInterstitial() {
		// Clearing the private static banner field makes this load request the banner afresh. The
		// second load, with the field set again, prints no banner line.
		typeof(AdMobBannerInter).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		string first = Load("MainMenuScene");
		Assert.Equal(1, Count(first, "ad: AdMob banner shown"));
		Assert.Contains("sound: HudCamera plays music", first);
		Assert.Contains("ad: GSS interstitial MainMenu", first);
		Assert.DoesNotContain("AdMob banner", Load("MainMenuScene"));
	}

	[Fact]
	public void SoundButtonSwitchesMusicAndIconAndTheMenuKeepsBoth() {
		// Music stays off through level selection and back, and the icon sprite follows the
		// setting both ways.
		Assert.Contains("sound: HudCamera stops music", Run("tap sound"));
		Assert.False(StaticVariables.soundsEnabled);
		string back = Run("tap play", "tap Back", "tap rateus");
		Assert.DoesNotContain("sound: HudCamera plays", back);
		Assert.Equal("musicoff", Find("sound").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("sound: HudCamera plays music", Run("tap sound"));
		Assert.Equal("music", Find("sound").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void RateMoreAppsAndLikeButtonsClick() {
		// Each of the three taps prints exactly one click.
		Assert.Equal(3, Count(Run("tap rateus", "tap moreapp", "tap fbLike"), "sound: HudCamera plays click"));
	}

	[Fact]
	public void FirstStartConfiguresTheAdSdkWhoseFailedCallStillInitializesIt() {
		// The constructor's menu load already set the SDK flag and the never-sleep timeout. A
		// reload after that neither prints the failure line nor resets the timeout.
		Assert.True(TenlogixAds.tenlogixAdsSdk_initialized);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Screen.sleepTimeout = 0;
		Assert.DoesNotContain("network call failed", Load("MainMenuScene"));
		Assert.Equal(0, Screen.sleepTimeout);
	}

	[Fact]
	public void ChartBoastPartShowsAReadyVideoElseAnInterstitial() {
		// After watchVideo has been used, the first return to the menu shows the HZ interstitial
		// and no video; on the next return a video is shown.
		Run("tap play", "tap watchVideo", "tap 1", "tap PauseButton");
		string noVideo = Run("tap MainMenuButton");
		Assert.Contains("HZ MainMenu", noVideo);
		Assert.DoesNotContain("video", noVideo);
		Run("tap play", "tap 1", "tap PauseButton");
		Assert.Contains("ad: Unity video shown", Run("tap MainMenuButton"));
	}

	[Fact]
	public void UiButtonsLoadLevelSelectionRateAndSetMoreApps() {
		// rateUsButton opens the store page for the game, moreAppsButton sets the developer URL,
		// and playButton loads the level selection.
		Assert.Contains("application: open market://details?id=com.example.angrycheetahattacksim", Run("call MainMenuScript rateUsButton"));
		Run("call MainMenuScript moreAppsButton");
		Assert.StartsWith("https://play.google.com/store/apps/developer", MainMenuScript.MORE_APPS_URL);
		Assert.Contains("scene LevelSelection loaded", Run("call MainMenuScript playButton"));
	}

	[Fact]
	public void FirstRunUnlocksLevelOneAndUncoversItAlone() {
		// With PlayerPrefs cleared, one level counts as unlocked, so only lock1 is hidden.
		Run("tap play");
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.False(Find("lock1").activeSelf);
		Assert.True(Find("lock2").activeSelf);
	}

	[Fact]
	public void UnlockedLevelTapLoadsItAndALockedOneDoesNothing() {
		PlayerPrefs.SetInt("UnlockedLevels", 3);
		Run("tap play");
		Assert.False(Find("lock3").activeSelf);
		Assert.True(Find("lock4").activeSelf);
		// A tap on locked level 4 loads nothing. A tap on 3 loads it, enables the loading sprite
		// and stores 3 in both PlayerPrefs and StaticVariables.
		Assert.DoesNotContain("scene", Run("tap 4"));
		GameObject loading = Find("loading");
		Assert.Contains("scene Level3 loaded", Run("tap 3"));
		Assert.True(loading.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal(3, StaticVariables.currentLevel);
	}

	[Fact]
	public void WatchVideoShowsWhileAVideoIsReadyAndBackLoadsTheMenu() {
		// watchVideo shows while a video is ready and hides once one has been shown.
		Run("tap play");
		Assert.True(Find("watchVideo").activeSelf);
		Assert.Contains("ad: Unity video shown", Run("tap watchVideo"));
		Assert.False(Find("watchVideo").activeSelf);
		Assert.Contains("scene MainMenuScene loaded", Run("tap Back"));
	}
}
