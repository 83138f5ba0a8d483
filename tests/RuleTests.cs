/*
 * Plays the game scene at a chosen level and mode, using typed fly and frame commands or direct
 * CheckMissionStat calls. It checks ring scoring, failure, saved progress, the rating dialog,
 * restart and pause through the log, texts and PlayerPrefs. Play's Crash ends a run in the failed
 * dialog, whose coin and time texts several tests read.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void FreeValueRingsCountAnywhereInTheLevelAndNowhereElse()
	{
		GameConstants.levelNo = 6;
		Start("Game");
		Do("click FlyButton", "fly 10 5 58", "fly 0 5 58", "fly Ring3");
		Assert.Contains("Value: -1 Hit: -3 I: 0", Log);
		Crash();
		Assert.Equal("20", Text("Over_Text_Coins"));
		GameConstants.levelNo = 0;
		Start("Game");
		// In level 0 the free ring hides on contact and ends nothing, but it adds no coins.
		Do("click FlyButton", "fly 0 5 30", "fly -60 5 30", "fly FreeRing1");
		Assert.False(Shown("FreeRing1") || GameConstants.isGameOver);
		Crash();
		Assert.Equal("0", Text("Over_Text_Coins"));
	}

	[Fact]
	public void WrongPositiveStepFailsButAnEarlyLandingOnlyLogs()
	{
		GameConstants.levelNo = 1;
		Start("Game");
		Do("click FlyButton");
		// Reporting 5 at the first step only logs a failed landing, with no game over.
		Handler.CheckMissionStat(5);
		Assert.Contains("Landing Completed But Failed", Log);
		Assert.False(GameConstants.isGameOver);
		Handler.CheckMissionStat(2);
		// A repeated wrong step fails only once: the log holds a single failure line, and 140
		// frames later the dialog reads Level Failed.
		Handler.CheckMissionStat(2);
		Do("frames 140");
		Assert.Single(Regex.Matches(Log, "Mission fail Called MissionFailed"));
		Assert.Equal("Level Failed", Text("Text_Caption"));
		Assert.True(Shown("GameCompleteDialog"));
	}

	[Fact]
	public void ReportPastTheLastStepChangesNothing()
	{
		Start("Game");
		Do("click FlyButton", "fly Ring1", "fly -60 5 30", "fly FreeRing1", "frames 140");
		Assert.DoesNotContain("[exception]", Log);
		Assert.False(Shown("FreeRing1"));
		Assert.False(GameConstants.isGameOver);
	}

	[Fact]
	public void CoinsFollowTheHurdleMagnitude()
	{
		GameConstants.levelNo = 9;
		Start("Game");
		Do("click FlyButton", "fly Ring1", "fly Ring2", "fly Ring3", "fly Ring4", "fly Ring5", "fly 0 10 130", "frames 70");
		Do("fly 0 3.6 150", "frames 70");
		// The hurdle reached after five rings logs value 7 at step 5, and the crash dialog then
		// shows 105 coins.
		Assert.Contains("Value: 7 Hit: 7 I: 5", Log);
		Crash();
		Assert.Equal("105", Text("Over_Text_Coins"));
	}

	[Fact]
	public void UnlockedLevelsAreNeverLowered()
	{
		PlayerPrefs.SetInt("unlockedlevels", 5);
		Start("Game");
		CompleteFirstLevel();
		Assert.Equal(5, PlayerPrefs.GetInt("unlockedlevels"));
	}

	[Fact]
	public void AfterLikeItTheRatingDialogNeverShows()
	{
		PlayerPrefs.SetInt("rateus", -1);
		Start("Game");
		CompleteFirstLevel();
		Do("click Over_RestartButton");
		CompleteFirstLevel();
		Assert.False(Shown("RatingDialog"));
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
	}

	[Fact]
	public void NotNowAndAndroidEscapeResetTheRatingCounter()
	{
		PlayerPrefs.SetInt("rateus", 1);
		// On Android a rateus of 1 brings up the dialog after a completion, and Escape closes it
		// and stores 0.
		Start("Game", RuntimePlatform.Android);
		CompleteFirstLevel();
		Assert.True(Shown("RatingDialog"));
		Do("key Escape");
		Assert.False(Shown("RatingDialog"));
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		Do("click Over_NextButton");
		Assert.Equal(1, GameConstants.levelNo);
	}

	[Fact]
	public void NextAtTheLastLevelReplaysIt()
	{
		GameConstants.levelNo = 11;
		Start("Game");
		Get("GameCompleteDialog").SetActive(true);
		Do("click Over_NextButton");
		// Index 11 is the last of Play's 12 levels, so Next keeps it and reopens LevelRoot12.
		Assert.Equal(11, GameConstants.levelNo);
		Assert.True(Shown("LevelRoot12") && Shown("FlyButton"));
	}

	[Fact]
	public void RestartStartsTheRunOverInBothModes()
	{
		Start("Game");
		Do("click FlyButton", "fly Ring1");
		Crash();
		Do("click Over_RestartButton");
		Assert.True(Shown("Ring1") && Shown("FlyButton"));
		Assert.True(Get<Rigidbody>("Aircraft").isKinematic);
		Do("click FlyButton", "frames 60");
		Assert.Equal("9:59", Text("Text_Time"));
		GameConstants.CurrentGameMode = GameMode.FreeMode;
		Start("Game");
		Do("frames 600");
		Crash();
		Do("click Over_RestartButton");
		// In free mode a restart puts the aircraft straight into flight, and a quick crash reads 1
		// to 4 seconds, not the earlier 600 frames.
		Assert.False(Get<Rigidbody>("Aircraft").isKinematic);
		Assert.True(Shown("JoyStick") && Shown("PauseButton"));
		Assert.False(Shown("FlyButton"));
		Crash();
		Assert.Matches("^0:0[1-4]$", Text("Over_Text_Time"));
	}

	[Fact]
	public void MeshHitBlocksScoringForTwoAndAHalfSeconds()
	{
		Start("Game");
		Do("click FlyButton", "fly 0 8 30", "fly 0 8 50", "fly 0 5 50", "fly 0 5 30");
		// Flying down through Ring1 right after the higher pass does not score it, but after 150
		// frames the same pass does.
		Assert.True(Shown("Ring1"));
		Do("frames 150", "fly 0 5 50");
		Assert.False(Shown("Ring1"));
	}

	[Fact]
	public void PauseStopsTheSensorAndTheSplashOncePerTap()
	{
		Start("Game");
		Do("click FlyButton", "fly 60 0.6 -10", "click PauseButton");
		Assert.Single(Regex.Matches(Log, "game pasue"));
		Assert.False(Shown("WaterSplash"));
		Do("fly 60 10 -10", "frames 100");
		Assert.DoesNotContain("FLight Take Off", Log);
		Do("click Pause_ResumeButton", "frames 70");
		Assert.Contains("FLight Take Off", Log);
	}
}
