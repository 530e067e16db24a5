/*
 * Drives level 1 from its start to check the countdown clock, the hiding of HUD parts, the camera
 * buttons, and how a win or a loss ends the level. It also checks the unlocked-level count saved
 * in PlayerPrefs. The constructor's two taps put every test inside the level.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
	public LevelTests() {
		Run("tap play", "tap 1");
	}

	static string Text(string name) {
		return Find(name).GetComponent<TextMesh>().text;
	}

	[Fact]
	public void CountdownShowsMinutesAndSecondsAndStopsAtZero() {
		// The clock starts at 01:59 and loses one whole second per second waited, so 60.5 seconds
		// reads 00:59. After 122.5 seconds in all it stops at 00:00.
		Assert.Equal("01:59", Text("TimeText"));
		Run("wait 60.5");
		Assert.Equal("00:59", Text("TimeText"));
		Run("wait 62");
		Assert.Equal("00:00", Text("TimeText"));
	}

	[Fact]
	public void HudHidesWhileThePlayerRunsOrAnOverlayIsUpAndComesBackAfter() {
		// While the run clip plays, the bars, the pause button and the radar are off and the clock
		// stays at 01:59; 1.1 seconds later the bars are back.
		Run("play Player run", "wait 1");
		Assert.False(Find("Bars").activeSelf);
		Assert.False(Find("PauseButton").activeSelf);
		Assert.False(Find("Player").GetComponent<RadarSystem>().enabled);
		Assert.Equal("01:59", Text("TimeText"));
		Run("wait 1.1");
		Assert.True(Find("Bars").activeSelf);
		Run("tap PauseButton");
		Assert.False(Find("changeCameraView").activeSelf);
		Run("tap resume");
		Assert.True(Find("changeCameraView").activeSelf);
	}

	[Fact]
	public void CameraButtonsTurnThePivotAndSwapTheCameras() {
		// Two taps leave the pivot's yaw at 180, and each view tap swaps which of the main and
		// face cameras is enabled.
		Run("tap changeCameraToFace", "tap changeCameraToFace");
		Assert.Equal(180, Find("pivot").transform.eulerAngles.y);
		Run("tap changeCameraView");
		Assert.False(Find("MainCamera").GetComponent<Camera>().enabled);
		Assert.True(Find("FaceCamera").GetComponent<Camera>().enabled);
		Run("tap changeCameraView");
		Assert.True(Find("MainCamera").GetComponent<Camera>().enabled);
	}

	[Fact]
	public void KillsAtTheTargetWithTimeLeftWinAfterTheRunClipAndUnlockTheNextLevel() {
		// After the kill the count shows 1 at 1.9 seconds, but the success overlay is still
		// hidden; by 2.1 it is up, and the unlocked count rises from 1 to 2.
		Run("move Player 0 0 40", "play Player attack", "wait 1.9");
		Assert.Equal("1", Text("NoDeerDied"));
		Assert.False(Find("ObjSuccess").activeSelf);
		Assert.Contains("sound: LevelSuccess plays success", Run("wait 0.2"));
		Assert.True(Find("ObjSuccess").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	[Fact]
	public void AWinNeverLowersTheUnlockedLevelsNorRaisesThemPastNine() {
		// With 5 already unlocked, winning level 1 keeps 5, and with 9 unlocked, winning level 9
		// keeps 9.
		PlayerPrefs.SetInt("UnlockedLevels", 5);
		Run("move Player 0 0 40", "play Player attack", "wait 2.5");
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevels"));
		PlayerPrefs.SetInt("UnlockedLevels", 9);
		Run("tap Next", "tap 9", "move Player 0 0 40", "play Player attack", "wait 0.1");
		Assert.Equal(9, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal(9, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	[Fact]
	public void TimeOutShortOfTheTargetLosesAndShowsTheFailOverlayThreeSecondsLater() {
		// Running out the 120 seconds prints sound4 but never sound5. The fail overlay appears
		// three seconds later, with time frozen and nothing unlocked.
		string lost = Run("wait 120.1");
		Assert.Contains("sound: HudCamera plays sound4", lost);
		Assert.DoesNotContain("sound5", lost);
		Assert.False(Find("ObjFail").activeSelf);
		Assert.Contains("sound: LevelFail plays fail", Run("wait 3"));
		Assert.True(Find("ObjFail").activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	[Fact]
	public void HealthGoneLosesWithTheDieSoundAndClipOnce() {
		// Zero health alone ends the level, and sound5 prints only once over two seconds.
		StaticVariables.mHealth = 0;
		string lost = Run("wait 2");
		Assert.Equal(1, Count(lost, "sound: HudCamera plays sound5"));
		Assert.True(Find("Player").animation.IsPlaying("die"));
		Run("wait 1.1");
		Assert.True(Find("ObjFail").activeSelf);
		Assert.Equal(0, Time.timeScale);
	}
}
