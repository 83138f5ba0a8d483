/*
 * Sets up the main menu. Start creates and shows a MoPub banner at the top left, requests an
 * interstitial ad and wires the Play, More and Feedback buttons to their handlers. On Android it
 * also asks the Java activity to create its exit dialog, and it then starts analytics. Most
 * handlers do nothing while GameConstants.exitPressed is set; otherwise they play the shared
 * button sound through ButtonSoundObject. Analytics are closed on quit or pause on Android and
 * iOS, and restarted on resume on Android only.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class MainMenuScript : MonoBehaviour {
		
    /// <summary>
    /// "__Internal" makes the function resolve from native code linked into the app itself, as on
    /// iOS.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void sendMail(string subject);
	
	DialogButton button_likeit;
	DialogButton button_notnow;
	
	DialogButton removeAdsButton;

	/// <summary>
	/// index is the level number used in the mission unlock keys and in the saved selectedLevel
	/// name.
	/// </summary>
	int index = 1;
	int missionIndex = 1;
	
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;

	GameObject lockedMissionDialog;
	GameObject selectedMission;
	private TextMesh text_cash;
	private TextMesh text_rank;
	private GameObject ButtonSoundObject;
		
	private SceneSwitcher sceneSwitcher;
	void Awake () 
	{
	}
	
	void Start () 
	{
		MoPubAds.createBanner (MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.requestInterstitalAd (MoPubAds._interstitialOnStartId);
		MoPubAds.hideBanner (false);
		this.sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		GameObject playButton = GameObject.Find("PlayButton");		
		GameObject moreButton = GameObject.Find("MoreButton");						
		GameObject feedbackButton = GameObject.Find("FeedbackButton");		
		playButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(playButton_OnClickListener);
		moreButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(moreButton_OnClickListener); 
		feedbackButton.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(feedbackButton_OnClickListener);
		ButtonSoundObject = GameObject.Find("ButtonSoundObject");
		PlayerPrefs.Save();	
		if(Application.platform == RuntimePlatform.Android){
			exitClass=new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
		AGameUtils.initAnalytics(); 
	}
	
	public void StoreSuccessfullPurchaseEventListener(string productId)
	{
	}
	
	void missionSelectionButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		int tag = sender.GetComponent<DialogButton>().Tagging;
		// GetInt returns 0 for a missing key, so a mission counts as unlocked only when its key
		// holds 1. For example, index 1 and tag 2 read the key "l1m2".
		if(PlayerPrefs.GetInt("l" + index + "m" + tag) == 1)
		{
			GameConstants.levelNo = index;
			// selectedMission must already hold a button, since it is reset to normal before the
			// new selection is marked.
			selectedMission.GetComponent<DialogButton>().Normal();
			sender.GetComponent<DialogButton>().Selected();
			selectedMission = sender;
		}
		else
		{
			sender.GetComponent<DialogButton>().Normal();
			lockedMissionDialog.SetActive(true);
			// Every object tagged Button is disabled while the dialog shows, and
			// lockedMissionOkButton_OnClickListener enables them all again. Each of these objects
			// needs a DialogButton component.
			GameObject[] go = GameObject.FindGameObjectsWithTag ("Button");
			int count = go.Length;
			
			for (int i = 0; i < count; i++) {
				go [i].gameObject.GetComponent<DialogButton>().SetActive(false);
			}                  			
		}
	}
	
	public void lockedMissionOkButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		GameObject[] go = GameObject.FindGameObjectsWithTag ("Button");
		int count = go.Length;
		lockedMissionDialog.SetActive(false);
		
		for (int i = 0; i < count; i++) {
			go [i].gameObject.GetComponent<DialogButton>().SetActive(true);
		}         
		
	}	
	public void RateusButton_OnClickListener(GameObject sender)
	{
		// On Android this opens the store page. On other platforms it only plays the button sound.
		if(Application.platform == RuntimePlatform.Android){
			if(!GameConstants.exitPressed)
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.seaplane.flight.simulator&hl=en");
			}
		}
		else{
			if(!GameConstants.exitPressed)
			{
				PlayButtonSound();
			}
		}
	}	
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(Application.platform == RuntimePlatform.Android){
				if(this.transform.gameObject.activeSelf)
				{
					
				}
				
			}
		}
	}

	void playButton_OnClickListener(GameObject obj)
	{
		if(!GameConstants.exitPressed)
		{
			this.sceneSwitcher.LoadModeSelectionScene(this.sceneSwitcher.GetMainMenuScene());
			// ModeSelection's Back handler clears this flag again.
			GameConstants.PlayPressed = true;
			PlayButtonSound();
		}
		
	}
	void GameStartButton_OnClickListener(GameObject sender)
	{	
		PlayButtonSound();
		// Saves a name such as "Level1" and flushes it before WeaponSelectionScene loads.
		PlayerPrefs.SetString("selectedLevel","Level" + index);
		PlayerPrefs.Save();
		Application.LoadLevel("WeaponSelectionScene");
		
		
	}
	
	void storeButton_OnClickListener(GameObject sender)
	{
		this.sceneSwitcher.LoadWeaponSelectionScene(this.sceneSwitcher.GetMainMenuScene());
		PlayButtonSound();
	}
	
	void moreButton_OnClickListener(GameObject obj)
	{
		if(!GameConstants.exitPressed)
		{
			PlayButtonSound();			
			Application.OpenURL("market://search?q=pub:Sample+Studio");
		}
		
	}
	
	void feedbackButton_OnClickListener(GameObject obj)
	{
		if(!GameConstants.exitPressed)
		{
			PlayButtonSound();
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.seaplane.flight.simulator&hl=en");
		}
	}
	public void SendFeedbackMail()
	{
		AndroidJavaClass exitClass=new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
	}
	
	private void PlayButtonSound(){
		ButtonSoundObject.audio.Play();			
	}
	void OnApplicationQuit() {
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){	
			Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
			AGameUtils.closeAnalytics(); 
		}
	}
	/// <summary>
	/// pauseStatus is true when the app goes into the background and false when it returns.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){	
			if(pauseStatus)
			{
				AGameUtils.closeAnalytics(); 
			}           
			else
			{
				if(Application.platform == RuntimePlatform.Android)
				{
					AGameUtils.initAnalytics();
				}
			}
		}
	}
	
}
