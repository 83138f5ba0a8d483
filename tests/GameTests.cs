using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void CareerLevelStartsAtItsPathWithItsHurdlesAndTheFlyButton()
	{
		GameConstants.levelNo = 2;
		Start("Game");
		Assert.Equal(Get("Path3").transform.position.z, Get("Aircraft").transform.position.z);
		Assert.True(Shown("LevelRoot3") && Get("LevelRoot3").transform.GetChild(1).gameObject.activeSelf && GameObject.Find("Ring2") != null);
		Assert.False(Shown("LevelRoot1"));
		Assert.True(Shown("FlyButton"));
		Assert.False(Shown("JoyStick") || Shown("RadarCamera") || Shown("PauseButton") || Shown("ScrollerBg"));
		Assert.Contains("[MoPubAds] hideBanner True", Log);
	}

	[Fact]
	public void FlyShowsTheControlsFreesThePlaneAndStartsTheClock()
	{
		Start("Game");
		Get<Rigidbody>("Aircraft").isKinematic = true;
		Do("click FlyButton", "frames 120");
		Assert.True(Shown("JoyStick") && Shown("PauseButton") && Shown("ScrollerBg"));
		Assert.False(Shown("Objective") || Shown("FlyButton"));
		Assert.False(Get<Rigidbody>("Aircraft").isKinematic);
		Assert.Equal("9:58", Text("Text_Time"));
	}

	[Fact]
	public void CountdownShowsTwoDigitSecondsRollsOverAndEndsInTimesUp()
	{
		Start("Game");
		Do("click FlyButton");
		Assert.Equal("10:00", Text("Text_Time"));
		Do("frames 3305");
		Assert.Equal("9:05", Text("Text_Time"));
		Do("frames 300");
		Assert.Equal("9:00", Text("Text_Time"));
		Do("frames 300");
		Assert.Equal("8:55", Text("Text_Time"));
		Do("frames 32095");
		Assert.Equal("0:00", Text("Text_Time"));
		Assert.Equal("Time's Up", Text("MissionStatsDisplayMessage"));
		Do("frames 140");
		Assert.Equal("Level Failed", Text("Text_Caption"));
		Assert.Equal("10:00", Text("Over_Text_Time"));
	}

	[Fact]
	public void ThrottleLeverSetsBothEnginesClampedToItsTravel()
	{
		Start("Game");
		Do("click FlyButton", "drag Lever 0 40");
		Engine left = Get<Engine>("LEngine"), right = Get<Engine>("REngine");
		Assert.Equal(40 / 48f, left.engineInputValue, 3);
		Assert.Equal(left.engineInputValue, right.engineInputValue);
		Assert.Equal(Engine.EngineState.Running, right.engineState);
		Do("drag Lever 0 100");
		Assert.Equal(1.7f, Get("Lever").transform.localPosition.y, 3);
		Do("drag Lever 0 -100");
		Assert.Equal(0, left.engineInputValue, 3);
		Assert.Equal(Engine.EngineState.Starting, left.engineState);
	}

	[Fact]
	public void BrakeHoldsBothRearWheelsWhilePressed()
	{
		Start("Game");
		Do("press Brake", "frames 2");
		Assert.True(Get<WheelBrake>("WheelLeft").isBrakeApplied && Get<WheelBrake>("WheelRight").isBrakeApplied);
		Do("release");
		Assert.False(Get<WheelBrake>("WheelLeft").isBrakeApplied || Get<WheelBrake>("WheelRight").isBrakeApplied);
		Assert.Equal("2D/GamePlay/Break", Get<SpriteRenderer>("Brake").sprite.name);
	}

	[Fact]
	public void BrakeOnAndroidFollowsTheTouch()
	{
		Start("Game", RuntimePlatform.Android);
		Do("press Brake", "frames 2");
		Assert.True(Get<WheelBrake>("WheelRight").isBrakeApplied);
		Do("release", "frames 1");
		Assert.False(Get<WheelBrake>("WheelRight").isBrakeApplied);
		Assert.Equal("2D/GamePlay/Break", Get<SpriteRenderer>("Brake").sprite.name);
	}

	[Fact]
	public void SteeringCallsSetWingsWheelAndEngines()
	{
		Start("Game");
		Do("steer 0.5 0.3");
		Handler.SetEnginePower(0.7f);
		Assert.Equal(0.5f, Get<ControlSurface>("FrontWing2").wingInputValue);
		Assert.Equal(0.5f, Get<SteerableNosewheel>("WheelFront").steerInputValue);
		Assert.Equal(0.3f, Get<ControlSurface>("BackWing").wingInputValue);
		Assert.Equal(-0.3f, Get<ControlSurface>("BackWing2").wingInputValue);
		Assert.Equal(0.7f, Get<Engine>("LEngine").engineInputValue);
		Assert.Equal(0.7f, Get<Engine>("REngine").engineInputValue);
		Do("click FlyButton");
		Get<SteerableNosewheel>("WheelFront").steerInputValue = 0;
		Do("frames 1");
		Assert.Equal(0.5f, Get<SteerableNosewheel>("WheelFront").steerInputValue);
	}

	[Fact]
	public void ExpectedRingScoresAndHides()
	{
		Start("Game");
		// A Frame touch just before a crash does not block the rings after the Restart.
		Do("click FlyButton", "fly 0 8 30", "fly 0 8 45");
		Crash();
		Do("click Over_RestartButton", "click FlyButton", "fly Ring1");
		Assert.False(Shown("Ring1"));
		Assert.Contains("[sound] ringpass on AircraftModel", Log);
		Crash();
		Assert.Equal("15", Text("Over_Text_Coins"));
	}

	[Fact]
	public void TakeOffThenLandingOnTheRunwayCompletesTheSteps()
	{
		GameConstants.levelNo = 2;
		Start("Game");
		Do("click FlyButton", "fly Ring1", "fly Ring2", "fly 0 10 100", "frames 70");
		Assert.Contains(" FLight Take Off", Log);
		Do("fly 0 10 0", "fly 0 0.6 0", "frames 70");
		Assert.Contains("Value: 5 Hit: 5 I: 2", Log);
		Crash();
		Assert.Equal("50", Text("Over_Text_Coins"));
	}

	[Fact]
	public void CiviliansArePickedUpAndDropped()
	{
		Start("Game");
		Do("click FlyButton", "fly PickPassengerParking");
		Assert.True(Get<Rigidbody>("Aircraft").isKinematic);
		Assert.True(Shown("DropArea") && Shown("CivilianRings"));
		Do("frames 600");
		Assert.False(Shown("PickCivilian_Father"));
		Assert.False(Get<Rigidbody>("Aircraft").isKinematic);
		Assert.True(Vector3.Distance(Get("Aircraft").transform.position, Get("PickCivilianPosition").transform.position) < 2);
		Do("fly DropPassengerParking", "frames 590");
		Assert.True(Get<Rigidbody>("Aircraft").isKinematic);
		Assert.False(Shown("DropCivilians"));
		Do("frames 20");
		Assert.True(Shown("DropCivilians"));
		Do("frames 640");
		Assert.False(GameConstants.completeLevel);
		Do("frames 40");
		Assert.True(GameConstants.completeLevel);
	}

	[Fact]
	public void LevelCompleteSavesAndShowsTheDialog()
	{
		PlayerPrefs.SetInt("totalcoins", 100);
		Start("Game");
		CompleteFirstLevel();
		Assert.Equal("Level Completed", Text("MissionStatsDisplayMessage"));
		Assert.Equal(9.3f, Get("MissionStatsDisplayMessage").transform.position.x, 3);
		Assert.Equal("Level Complete", Text("Text_Caption"));
		Assert.Equal("15", Text("Over_Text_Coins"));
		Assert.Equal("115", Text("Over_Text_Total_Earning"));
		Assert.Matches("^0:[0-5][0-9]$", Text("Over_Text_Time"));
		Assert.True(Shown("Over_NextButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedlevels"));
		Assert.Equal(115, PlayerPrefs.GetInt("totalcoins"));
		Assert.Equal(Get("Path1").transform.position, Get("Aircraft").transform.position);
		Assert.Contains("[MoPubAds] requestInterstitalAd interstitial-on-game-end\n[MoPubAds] hideBanner False", Log);
	}

	[Fact]
	public void RatingDialogShowsOnTheSecondCompletionAndLikeItOpensTheStore()
	{
		Start("Game", RuntimePlatform.Android);
		CompleteFirstLevel();
		Assert.False(Shown("RatingDialog"));
		Do("click Over_RestartButton");
		CompleteFirstLevel();
		Assert.True(Shown("RatingDialog"));
		Do("click Over_NextButton");
		Assert.Equal(0, GameConstants.levelNo);
		Do("click button_likeit");
		Assert.False(Shown("RatingDialog"));
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
		Assert.Contains("[Application.OpenURL] https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER&hl=en", Log);
		Do("click Over_NextButton");
		Assert.Equal(1, GameConstants.levelNo);
	}

	[Fact]
	public void CrashExplodesAndEndsInTheFailedDialog()
	{
		Start("Game");
		Do("click FlyButton", "fly Obstacle");
		Assert.True(Shown("Explosion(Clone)"));
		Assert.True(Get<Camera>("CrashCamera").enabled);
		Assert.False(Shown("Fuselage") || Shown("FloatParts"));
		Assert.Equal("Crashed", Text("MissionStatsDisplayMessage"));
		Do("frames 140");
		Assert.Equal("Level Failed", Text("Text_Caption"));
		Assert.False(Shown("Over_NextButton"));
		Assert.True(Shown("Fuselage") && Shown("Propellers"));
		Assert.Equal(Get("Path1").transform.position, Get("Aircraft").transform.position);
		// The parkings reset the civilians once per game over, not every frame.
		int resets = Regex.Matches(Log, "hi mission failed").Count;
		Do("frames 200");
		Assert.DoesNotContain(Player.Objects, o => o.name == "Explosion(Clone)");
		Assert.Equal(resets, Regex.Matches(Log, "hi mission failed").Count);
	}

	[Fact]
	public void PauseResumeRestartAndMenu()
	{
		Start("Game");
		Do("click FlyButton", "frames 60", "click PauseButton", "frames 120");
		Assert.True(Shown("GamePauseDialog") && Shown("transparent"));
		Assert.False(Shown("PauseButton") || Shown("ScrollerBg"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("9:59", Text("Text_Time"));
		Do("click Pause_ResumeButton", "frames 60");
		Assert.False(Shown("GamePauseDialog"));
		Assert.Equal("9:58", Text("Text_Time"));
		Do("fly Ring1", "click PauseButton", "click Pause_RestartButton");
		Assert.True(Shown("Ring1") && Shown("FlyButton"));
		Assert.Equal(1, Time.timeScale);
		Do("click FlyButton", "click PauseButton", "click Pause_MenuButton");
		Assert.NotNull(GameObject.Find("PlayButton"));
	}

	[Fact]
	public void NextSetsUpTheFollowingLevel()
	{
		Start("Game");
		CompleteFirstLevel();
		Do("click Over_NextButton");
		Assert.Equal(1, GameConstants.levelNo);
		Assert.True(Shown("LevelRoot2") && Shown("FlyButton"));
		Assert.False(Shown("LevelRoot1") || Shown("GameCompleteDialog"));
	}

	[Fact]
	public void CameraButtonTogglesTheInsideCamera()
	{
		Start("Game");
		Do("click CameraButton");
		Assert.True(Get<Camera>("InsideCamera").enabled);
		Do("click CameraButton");
		Assert.False(Get<Camera>("InsideCamera").enabled);
	}

	[Fact]
	public void RadarFollowsThePlaneAndTurnsItsMarker()
	{
		Start("Game");
		Do("click FlyButton", "fly 20 5 10");
		Get("Aircraft").transform.LookAt(new Vector3(30, 5, 10));
		Do("frames 1");
		Vector3 radar = Get("RadarCamera").transform.position;
		Assert.Equal(new Vector3(20, 50, 10), radar);
		Assert.Equal(90, Get("planeId").transform.eulerAngles.z, 2);
	}

	[Fact]
	public void WaterSplashShowsOnlyInTheWater()
	{
		Start("Game");
		Do("click FlyButton", "fly 60 0.6 -10");
		Assert.True(Shown("WaterSplash"));
		Do("fly 0 0.6 -10");
		Assert.False(Shown("WaterSplash"));
	}

	[Fact]
	public void FreeModeFliesWithoutMissions()
	{
		Start("MainMenu");
		Do("click PlayButton", "click FreeModeButton", "frames 60");
		Assert.False(Shown("TimeBox") || Shown("FlyButton"));
		Assert.False(Get<Sensor>("Sensor").isSensorModeEnabled);
		Assert.True(Get<MultiSensor>("MultiSensor").isEnabled);
		Assert.True(Get<BoxCollider>("FreeRing1").isTrigger);
		Assert.False(Get("FreeRing1").transform.FindChild("Gate").GetComponent<BoxCollider>().enabled);
		Do("fly FreeRing1");
		Assert.Contains("Collider Name: FreeRing1", Log);
		Assert.False(Shown("FreeRing1"));
		Assert.DoesNotContain("Value:", Log);
	}

	[Fact]
	public void AppPauseAndResumeOnAndroidCloseAndRestartAnalytics()
	{
		Start("Game", RuntimePlatform.Android);
		int before = Log.Length;
		Do("app pause", "app resume");
		Assert.Equal("[AGameUtils] closeAnalytics\n[AGameUtils] initAnalytics\n", Log.Substring(before));
		Start("MainMenu", RuntimePlatform.Android);
		Do("key Escape", "click ExitYesButton");
		Assert.EndsWith("[Application.Quit]\n   *****   Unity3D :     OnApplicationQuit()    called\n[AGameUtils] closeAnalytics\n", Log);
	}

	[Fact]
	public void MissionLevelValueOrMinusOne()
	{
		Assert.Equal(5, new MissionLevels { levelValues = new[] { 2, 5 } }.GetLevelValue(1));
		Assert.Equal(-1, new MissionLevels().GetLevelValue(3));
	}

	[Fact]
	public void FreeValueHurdleTurnsNegative()
	{
		GameConstants.levelNo = 5;
		Start("Game");
		Do("frames 1");
		Assert.Equal(-2, Get("LevelRoot6").transform.GetChild(0).GetChild(0).FindChild("Gate").GetComponent<Hurdle>().tag);
		Assert.Equal(-1, Get<Hurdle>("FreeRing1").tag);
	}
}
