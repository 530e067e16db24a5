/*
 * Checks the pause, fail and success overlays of level 1, the ads they print, and the PlayerPrefs
 * counters they change, plus the screenshot key. The constructor puts every test inside the level.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class OverlayTests : GameTest {
	public OverlayTests() {
		Run("tap play", "tap 1");
	}

	[Fact]
	public void PauseFreezesTimeAndResumeRestartAndMainMenuLeaveIt() {
		// While paused the time scale is 0, so a second of waiting leaves the clock at 01:59;
		// after resume the same wait takes it to 01:58.
		Run("tap PauseButton", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("PauseObject").activeSelf);
		Assert.Equal("01:59", Find("TimeText").GetComponent<TextMesh>().text);
		Run("tap resume", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find("PauseObject").activeSelf);
		Assert.Equal("01:58", Find("TimeText").GetComponent<TextMesh>().text);
		Run("tap PauseButton");
		Assert.Contains("scene Level1 loaded", Run("tap restart"));
		// score and game_Pause are set by hand so the main menu button is seen to reset both and
		// to set the Admob pref to 1.
		StaticVariables.score = 5;
		StaticVariables.game_Pause = true;
		string menu = Run("tap PauseButton", "tap MainMenuButton");
		Assert.Contains("ad: GSS interstitial Admob", menu);
		Assert.Contains("scene MainMenuScene loaded", menu);
		Assert.Equal(0, StaticVariables.score);
		Assert.False(StaticVariables.game_Pause);
		Assert.Equal(1, PlayerPrefs.GetInt("Admob"));
	}

	[Fact]
	public void FailOverlayShowsALoadedInterstitialAndItsButtonsLeaveIt() {
		// 124 seconds covers the 120-second timeout plus the three-second delay; the interstitial
		// lines must print as loaded, then the show call, then shown, in that order.
		string fail = Run("wait 124");
		Assert.Contains("ad: AdMob interstitial loaded\nCalling Show After AdLoaded\nad: AdMob interstitial shown", fail);
		Assert.Contains("scene Level1 loaded", Run("tap restart"));
		Assert.Equal(1, Time.timeScale);
		Run("wait 124");
		// With ChartBoastPart at 0, leaving through the main menu button sets it to 1 and restores
		// the time scale to 1.
		PlayerPrefs.SetInt("ChartBoastPart", 0);
		Assert.Contains("scene MainMenuScene loaded", Run("tap MainMenuButton"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("ChartBoastPart"));
	}

	[Fact]
	public void WinOverlayShowsAnInterstitialAndNextLoadsLevelSelection() {
		Assert.Contains("ad: AdMob interstitial shown", Run("move Player 0 0 40", "play Player attack", "wait 3"));
		Assert.True(Find("ObjSuccess").activeSelf);
		Assert.Contains("scene LevelSelection loaded", Run("tap Next"));
	}

	[Fact]
	public void EachLevelStartClosesBannersAndTakesTheNextAdSlot() {
		// Starting from slot 0, three restarts leave ChartBoastPart at 1 and Ads at 4. Each start
		// closes the banners and requests one gameplay interstitial, and the HZ, Admob and CB
		// interstitials each appear.
		PlayerPrefs.SetInt("ChartBoastPart", 0);
		string starts = Run("tap PauseButton", "tap restart", "tap PauseButton", "tap restart", "tap PauseButton", "tap restart");
		Assert.Equal(1, PlayerPrefs.GetInt("ChartBoastPart"));
		Assert.Equal(4, PlayerPrefs.GetInt("Ads"));
		Assert.Equal(3, Count(starts, "ad: GSS banners closed"));
		Assert.Equal(3, Count(starts, "ad: GSS interstitial GamePlay"));
		Assert.Contains("HZ Interstitial", starts);
		Assert.Contains("Admob Interstitial", starts);
		Assert.Contains("CB Interstitial", starts);
	}

	[Fact]
	public void KeyFSavesNumberedScreenshots() {
		// Each press of f saves the next numbered image at size 4, counting from 0.
		Assert.Contains("screenshot: image0.png at size 4\nscreenshot: image1.png at size 4", Run("key f", "key f"));
		Assert.True(File.Exists("image1.png"));
	}
}
