/*
 * Drives the main menu scene with typed clicks, keys and drags through Play's helpers, and checks
 * the results in the captured log, object visibility, GameConstants and PlayerPrefs. Each test
 * starts from the cleared state that Play's constructor builds, so saved values are set before
 * Start. Each command acts on the screen the earlier commands left open.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MainMenuStartSetsUpAdsAndAnalytics()
	{
		Start("MainMenu");
		Assert.Contains("[MoPubAds] createBanner banner TopLeft", Log);
		Assert.Contains("[MoPubAds] requestInterstitalAd interstitial-on-start", Log);
		Assert.Contains("[AGameUtils] initAnalytics", Log);
	}

	[Fact]
	public void PlayShowsModeSelection()
	{
		Start("MainMenu");
		Do("click PlayButton");
		Assert.True(Shown("ModeSelectionScreen"));
		Assert.False(Shown("MainMenuScreen"));
		Assert.True(GameConstants.PlayPressed);
		Assert.Contains("[sound] click on ButtonSoundObject", Log);
	}

	[Fact]
	public void MoreAndFeedbackOpenTheStoreUnlessTheExitDialogIsOpen()
	{
		Start("MainMenu");
		Do("click MoreButton", "click FeedbackButton");
		Assert.Contains("[Application.OpenURL] market://search?q=pub:Sample+Studio", Log);
		Assert.Contains("[Application.OpenURL] https://play.google.com/store/apps/details?id=com.example.seaplane.flight.simulator&hl=en", Log);
		Start("MainMenu");
		// Log holds every line since the test began, so its length here marks where the second run
		// starts, and only later output is searched.
		int before = Log.Length;
		Do("key Escape", "click MoreButton", "click FeedbackButton");
		Assert.DoesNotContain("OpenURL", Log.Substring(before));
	}

	[Fact]
	public void ExitDialogOpensOnEscapeAndAnswersNoAndYes()
	{
		Start("MainMenu");
		Do("key Escape");
		Assert.True(Shown("bgexit"));
		Assert.True(GameConstants.exitPressed);
		Do("click ExitNoButton");
		Assert.False(Shown("bgexit"));
		Assert.False(GameConstants.exitPressed);
		Do("key Escape", "click ExitYesButton");
		Assert.Contains("[Application.Quit]", Log);
	}

	[Fact]
	public void EscapeAfterPlayOpensNoExitDialogUntilTheMainMenuIsBack()
	{
		Start("MainMenu");
		Do("click PlayButton", "key Escape");
		Assert.False(Shown("bgexit"));
		Assert.False(GameConstants.exitPressed);
		// Flying a level and leaving through the pause menu returns to the main menu, where Escape
		// opens the exit dialog again.
		Do("click CareerModeButton", "click LevelFlyButton", "click FlyButton", "click PauseButton", "click Pause_MenuButton", "key Escape");
		Assert.True(Shown("bgexit"));
	}

	[Fact]
	public void ModeSelectionBackAndCareer()
	{
		Start("MainMenu");
		Do("click PlayButton", "click ModeBackButton");
		Assert.False(GameConstants.PlayPressed);
		Assert.True(Shown("MainMenuScreen"));
		Do("click PlayButton", "click CareerModeButton");
		Assert.Equal(GameMode.CareerMode, GameConstants.CurrentGameMode);
		Assert.True(Shown("LevelSelectionScreen"));
		Assert.False(Shown("ModeSelectionScreen"));
	}

	[Fact]
	public void LevelStripLocksLevelsAboveTheUnlockedOnes()
	{
		PlayerPrefs.SetInt("unlockedlevels", 2);
		Start("MainMenu");
		Do("click PlayButton", "click CareerModeButton");
		// With 2 saved, tags 0 to 2 (Level1 to Level3) stay open, while Level4 to Level12 are
		// locked and carry a LockedBg clone.
		for (int i = 0; i < 12; i++)
		{
			Level level = Get<Level>("Level" + (i + 1));
			Assert.Equal(i, level.tag);
			Assert.Equal(i > 2, level.isLocked);
			Assert.Equal(i > 2, level.transform.FindChild("LockedBg(Clone)") != null);
		}
	}

	[Fact]
	public void ReleaseOnALevelSelectsItOrShowsTheLockedDialog()
	{
		PlayerPrefs.SetInt("unlockedlevels", 1);
		Start("MainMenu");
		Do("click PlayButton", "click CareerModeButton", "click Level2");
		// Level2 has tag 1, which is not above the saved 1, so releasing it sets levelNo to 1 and
		// moves Hover under it.
		Assert.Equal(1, GameConstants.levelNo);
		Assert.Same(Get("Level2").transform, Get("Hover").transform.parent);
		Do("drag LevelStrip -288 0", "click Level7");
		Assert.True(Shown("LockedDialog"));
		// While the locked dialog is up, the fly and back buttons do nothing, and levelNo keeps
		// the earlier pick.
		Do("click LevelFlyButton", "click LevelBackButton");
		Assert.True(Shown("LevelSelectionScreen"));
		Assert.Equal(1, GameConstants.levelNo);
		Do("click LockedDialogOkButton", "click LevelBackButton");
		Assert.False(Shown("LockedDialog"));
		Assert.True(Shown("ModeSelectionScreen"));
	}

	[Fact]
	public void DragScrollsTheStripWithinItsLimitsAndSelectsNothing()
	{
		PlayerPrefs.SetInt("unlockedlevels", 11);
		Start("MainMenu");
		// All levels are open here, yet a drag from Level2 selects nothing, and the strip ends at
		// x -110.
		Do("click PlayButton", "click CareerModeButton", "drag Level2 -480 0");
		Assert.Equal(-110, Get("LevelStrip").transform.position.x, 3);
		Assert.Equal(0, GameConstants.levelNo);
		Do("drag Level3 -4800 0");
		// Overlong drags stop at x -140 going left and at -100 going right.
		Assert.Equal(-140, Get("LevelStrip").transform.position.x, 3);
		Do("drag Level3 4800 0");
		Assert.Equal(-100, Get("LevelStrip").transform.position.x, 3);
	}

	[Fact]
	public void FlyLoadsTheGame()
	{
		Start("MainMenu");
		Do("click PlayButton", "click CareerModeButton", "click LevelFlyButton");
		Assert.NotNull(GameObject.Find("Aircraft"));
	}
}
