/*
 * Runs the mode-selection screen: Start finds the SceneSwitcher and hooks up the Career, Free and
 * Back buttons. Career stores career mode in GameConstants.CurrentGameMode and opens level
 * selection. Free stores free mode and loads the Game scene directly, so level selection is
 * skipped. Back clears PlayPressed and returns to the main menu. Each click plays the shared
 * button sound.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {

	public GameObject CareerModeButton;
	public GameObject FreeModeButton;
	public GameObject BackButton;
	public SceneSwitcher SceneSwitcher;
	private AudioSource audio_button;
	private AudioSource sound_buttonClick;
	private GameObject ButtonSoundObject;
	// Use this for initialization
	void Start () {
		this.SceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		CareerModeButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (CareerModeButton_OnClick);
		FreeModeButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (FreeModeButton_OnClick);
		BackButton.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (BackButton_OnClick);
		ButtonSoundObject = GameObject.Find("ButtonSoundObject");
	}
	public void CareerModeButton_OnClick(GameObject sender)
	{
		ButtonSoundObject.audio.Play();
		GameConstants.CurrentGameMode = GameMode.CareerMode;
		this.SceneSwitcher.LoadLevelSelectionScene(gameObject);
	}
	public void FreeModeButton_OnClick(GameObject sender)
	{
		ButtonSoundObject.audio.Play();
		GameConstants.CurrentGameMode = GameMode.FreeMode;
		Application.LoadLevel("Game");
	}
	public void BackButton_OnClick(GameObject sender)
	{
		// The main menu's Play handler sets this flag.
		GameConstants.PlayPressed = false;
		ButtonSoundObject.audio.Play();
		this.SceneSwitcher.LoadMainMenuScene(gameObject);
	}
}
