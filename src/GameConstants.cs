using UnityEngine;

/// <summary>
/// Game state shared by the scripts of both scenes; it lasts across scene loads.
/// </summary>
public static class GameConstants {

	public static GameMode CurrentGameMode = GameMode.CareerMode;
	public static int levelNo;
	// The length of AirCraftHandler's missionArray.
	public static int totalLevels = 12;
	public static int totalCoins;

	public static bool isGameOver;
	public static bool isCrashed;
	public static bool isMissionFailed;
	public static bool completeLevel;
	public static bool completeLevelAllConditions;

	public static bool pause;
	public static bool pausegame;
	public static bool exitPressed;
	public static bool PlayPressed;

	public static bool pickCivilians;
	public static bool dropCivilian;
	public static bool civilianActive;

	/// <summary>
	/// Clears the state of one run; the chosen level, coins, game mode and menu flags stay.
	/// </summary>
	public static void Reset() {
		isGameOver = false;
		isCrashed = false;
		isMissionFailed = false;
		completeLevel = false;
		completeLevelAllConditions = false;
	}
}
