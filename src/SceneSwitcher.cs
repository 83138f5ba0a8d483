using UnityEngine;

/// <summary>
/// Switches the menu screens of the MainMenu scene: each Load hides the screen it is given and
/// shows its own.
/// </summary>
public class SceneSwitcher : MonoBehaviour {

	public GameObject MainMenuScreen;
	public GameObject ModeSelectionScreen;
	public GameObject LevelSelectionScreen;
	public GameObject WeaponSelectionScreen;

	public void LoadMainMenuScene(GameObject current) {
		Switch(current, MainMenuScreen);
	}

	public void LoadModeSelectionScene(GameObject current) {
		Switch(current, ModeSelectionScreen);
	}

	public void LoadLevelSelectionScene(GameObject current) {
		Switch(current, LevelSelectionScreen);
	}

	public void LoadWeaponSelectionScene(GameObject current) {
		Switch(current, WeaponSelectionScreen);
	}

	public GameObject GetMainMenuScene() {
		return MainMenuScreen;
	}

	public GameObject GetLevelSelectionScene() {
		return LevelSelectionScreen;
	}

	private void Switch(GameObject current, GameObject next) {
		current.SetActive(false);
		next.SetActive(true);
	}
}
