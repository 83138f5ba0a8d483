/*
 * Runs one play session of a flying game: it wires the scene's dialogs and buttons, places the
 * plane at the current level's start and tracks mission progress, coins and the career countdown.
 * In mission modes, Start builds a table of hurdle steps for each level index, and each reported
 * hurdle passed to CheckMissionStat either advances missionIndex and adds coins or ends the level.
 * End messages slide in with iTween, which then calls MissionComplete or MissionFailed by name;
 * these show the game-over dialog and reset the plane. State is shared through GameConstants
 * statics (isGameOver, completeLevel, levelNo, totalCoins) and the PlayerPrefs keys "totalcoins",
 * "unlockedlevels" and "rateus".
 */
using UnityEngine;
using System;

/// <summary>
/// Air craft handler is resposible for mission and plane stats
/// </summary>
public class AirCraftHandler : MonoBehaviour {

	public GameObject LEngine;
	public GameObject REngine;
	
	/// <summary>
	/// Cached in Start from LEngine and REngine. SetEnginePower drives both with the same input,
	/// and ResetAirCraft turns both off and zeroes them.
	/// </summary>
	private Engine LEngineScript;
	private Engine REngineScript;
	
	/// <summary>
	/// SetFrontWingRotation gives both front surfaces the same input. SetBackWingRotation gives the
	/// two back surfaces opposite signs.
	/// </summary>
	public GameObject FrontWing;
	public GameObject FrontWing2;
	public GameObject BackWing;
	public GameObject BackWing2;
	
	private ControlSurface FrontWingScript;
	private ControlSurface FrontWingScript2;
	private ControlSurface BackWingScript;
	private ControlSurface BackWingScript2;
	
	/// <summary>
	/// Taken from the hierarchy's root. Its rigidbody stays kinematic while the plane waits at the
	/// start and becomes dynamic when Fly is pressed.
	/// </summary>
	private Aircraft aircraftScript;
	/// <summary>
	/// Public, but Start overwrites it with the scene object named "JoyStick".
	/// </summary>
	public GameObject joyStickController;
	
	/// <summary>
	/// Both dialogs are replaced in Start by scene lookups; the game-over one is found under the
	/// name "GameCompleteDialog".
	/// </summary>
	public GameObject GamePauseDialog;
	public GameObject GameOverDialog;
	
	/// <summary>
	/// PauseButton's active state also gates Update's countdown, so hiding it, either by pausing or
	/// with HideControls(false), stops the clock display.
	/// </summary>
	private GameObject PauseButton;
	private GameObject CameraButton;
	private GameObject ScrollerBg;
	private GameObject TransparentBackground;
	
	//Sets up the mission arrays .
	private MissionLevels[] missionArray;
	/// <summary>
	/// Indexed by GameConstants.levelNo. Each entry's child 0 holds the hurdles and child 1 the
	/// objective marker, as MoveToNextLevel reads them.
	/// </summary>
	public Transform[] levelsArray;
	/// <summary>
	/// Number of steps of the current level's table counted so far. FlyButton_OnClick and
	/// ResetAirCraft set it back to 0.
	/// </summary>
	private int missionIndex;
	
	/// <summary>
	/// Coins from the current attempt only. They are added to GameConstants.totalCoins on
	/// completion and cleared by Next and Restart.
	/// </summary>
	private int currentCoins;

    /// <summary>
    /// Only created in Start when RingpassAudioClip is assigned. CheckMissionStat plays it on each
    /// matching positive step.
    /// </summary>
    private AudioSource RingpassAudioSource;
    public AudioClip RingpassAudioClip;
    // =============================  Rating Dialog  ======================
    private GameObject ratingDialog;
    private DialogButton button_likeit, button_notnow;
    private DialogButton removeAdsButton;
    
    private Camera OuterCamera;
	private Camera InsideCamera;
    private Camera CrashCamera;
	//Set false to change the outer camera and true for Inside Camera
    private bool camSwitchFlag;
    /// <summary>
    /// Update copies the front wing input into this every frame, so the nose wheel steers with the
    /// front surfaces.
    /// </summary>
    private SteerableNosewheel frontWheel;
	/// <summary>
	/// Spawn position and rotation for each level, indexed by GameConstants.levelNo.
	/// </summary>
	public Transform[] paths;
	
	private DialogButton FlyButton;

    //missions
    private GameObject selectedObjective = null, selectedObjectiveHurdles = null;
    /// <summary>
    /// Shown and hidden together with the joystick by HideControls.
    /// </summary>
    private GameObject RadarController;
    /// <summary>
    /// Start (in free mode) and MoveToNextLevel call ResetAdjustments on it.
    /// </summary>
    private Sensor sensor;

	//Dialog button components
	private TextMesh Text_Over_Caption;
	private TextMesh Over_Text_Time;
	private TextMesh Text_TotalCoins;
	private TextMesh Text_Coins;	
	private TextMesh Text_Time;
	
	/// <summary>
	/// Slid left by 9.3 units twice per end message. ResetAirCraft puts it back at the old position
	/// so the next message starts from the same place.
	/// </summary>
	private TextMesh MissionStatsDisplayMessage;
	private Vector3 MissionStatsDisplayMessageOldPosition;
	
	/// <summary>
	/// mm is the minutes left and ss the second offset compared against seconds, the elapsed time
	/// read from gameTimer; see CalculateTime.
	/// </summary>
	int ss, mm, seconds;
	/// <summary>
	/// A runtime copy of the scene's "Timer" object, made by CreateTimer.
	/// </summary>
	private Timer gameTimer;
	/// <summary>
	/// initializes all component 
	/// </summary>
	void Start () {

        // These globals are cleared first because they survive from a previous session;
        // Time.timeScale is also global, so a pause left at 0 would freeze this scene.
        GameConstants.pausegame = false;
        GameConstants.completeLevel = false;
        Time.timeScale = 1;
        GameConstants.Reset();
        // GetInt returns 0 when the key was never saved.
        GameConstants.totalCoins = PlayerPrefs.GetInt("totalcoins");
        // The career countdown starts at 10:00.
        mm = 10;
        ss = 0;

        //gameTimer stopWatch    
        gameTimer = CreateTimer(4);
        sensor = GameObject.Find("Sensor").GetComponent<Sensor>();
        OuterCamera = GameObject.Find("Camera").GetComponent<Camera>();
        InsideCamera = GameObject.Find("InsideCamera").GetComponent<Camera>();


        frontWheel = GameObject.Find("WheelFront").GetComponent<SteerableNosewheel>();
        Text_Time = GameObject.Find("Text_Time").GetComponent<TextMesh>();
        MissionStatsDisplayMessage = GameObject.Find("MissionStatsDisplayMessage").GetComponent<TextMesh>();
        MissionStatsDisplayMessageOldPosition = MissionStatsDisplayMessage.transform.position;
        GamePauseDialog = GameObject.Find("GamePauseDialog");
        GameOverDialog = GameObject.Find("GameCompleteDialog");
        // Each dialog's buttons are hooked before it is deactivated, because GameObject.Find does
        // not return inactive objects. If a dialog is missing, its wiring is skipped.
        if (GamePauseDialog != null)
        {
            GamePauseDialog.transform.FindChild("Pause_MenuButton").GetComponent<DialogButton>().TouchDown_Click_Event += MenuButton_OnClick;
            GamePauseDialog.transform.FindChild("Pause_ResumeButton").GetComponent<DialogButton>().TouchDown_Click_Event += ResumeButton_OnClick;
            GamePauseDialog.transform.FindChild("Pause_RestartButton").GetComponent<DialogButton>().TouchDown_Click_Event += RestartButton_OnClick;
            GamePauseDialog.SetActive(false);
        }
        if (GameOverDialog != null)
        {
			
            GameOverDialog.transform.FindChild("Over_MenuButton").GetComponent<DialogButton>().TouchDown_Click_Event += MenuButton_OnClick;
            GameOverDialog.transform.FindChild("Over_RestartButton").GetComponent<DialogButton>().TouchDown_Click_Event += RestartButton_OnClick;
            GameOverDialog.transform.FindChild("Over_NextButton").GetComponent<DialogButton>().TouchDown_Click_Event += GameOver_NextButton_OnClick;
			Text_TotalCoins = GameObject.Find("Over_Text_Total_Earning").GetComponent<TextMesh>();
			Text_Coins = GameObject.Find("Over_Text_Coins").GetComponent<TextMesh>();
            Over_Text_Time = GameObject.Find("Over_Text_Time").GetComponent<TextMesh>();
			Text_Over_Caption = GameObject.Find("Text_Caption").GetComponent<TextMesh>();
            GameOverDialog.SetActive(false);
			MoPubAds.hideBanner(true);
        }

        // ============================== rating dilog ============================ 
        ratingDialog = GameObject.Find("RatingDialog");
        if (ratingDialog != null)
        {
            GameObject.Find("button_likeit").GetComponent<DialogButton>().TouchDown_Click_Event += likeItButton_OnClickListener;
            GameObject.Find("button_notnow").GetComponent<DialogButton>().TouchDown_Click_Event += notNowButton_OnClickListener;
            ratingDialog.SetActive(false);
        }
        // Stays off until ShowMissionStatMessage turns it on after a crash.
        CrashCamera = (GameObject.Find("CrashCamera") as GameObject).GetComponent<Camera>();
        CrashCamera.enabled = false;
		PauseButton = GameObject.Find("PauseButton");
		PauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += PauseButton_OnClick;
        ScrollerBg = GameObject.Find("ScrollerBg");
        TransparentBackground = GameObject.Find("transparent");
        TransparentBackground.SetActive(false);
		FlyButton = GameObject.Find("FlyButton").GetComponent<DialogButton>();
		FlyButton.TouchDown_Click_Event += FlyButton_OnClick;
        // A looping punch along x draws attention to the Fly button. The tween is set up before
        // the button is hidden and runs again whenever the button is shown.
        iTween.PunchPosition(FlyButton.gameObject, iTween.Hash("x", 0.5f, 
			                                              "time", 1, "delay", 0.4f,
		                                                  "looptype" , "loop", 
		                                                  "easetype", iTween.EaseType.easeOutQuad));

        FlyButton.gameObject.SetActive(false);
        joyStickController = GameObject.Find("JoyStick");
        RadarController = GameObject.Find("RadarCamera");
		
        if (RingpassAudioClip != null)
        {
            RingpassAudioSource = CreateAudioSource(RingpassAudioClip);
            RingpassAudioSource.maxDistance = 50000;
        }

        // Every wing and engine object must carry its component, since these results are used
        // without checks.
        LEngineScript = LEngine.GetComponent<Engine>();
        REngineScript = REngine.GetComponent<Engine>();

        FrontWingScript = FrontWing.GetComponent<ControlSurface>();
        BackWingScript = BackWing.GetComponent<ControlSurface>();
        FrontWingScript2 = FrontWing2.GetComponent<ControlSurface>();
        BackWingScript2 = BackWing2.GetComponent<ControlSurface>();

        aircraftScript = transform.root.GetComponent<Aircraft>();
		PauseButton = GameObject.Find("PauseButton");
		CameraButton = GameObject.Find("CameraButton");
		CameraButton.GetComponent<DialogButton>().TouchDown_Click_Event += CameraButton_OnClick;

        // Every mode except free mode builds step tables, with one entry per level index, so
        // levels 0 to 11 are covered. Positive values must be hit in order. Negative values are
        // matched anywhere in the table. Example for level 2, {2,2,5}: hurdle 2, hurdle 2, then 5
        // earns 15+15+20 = 50 coins.
        if (GameConstants.CurrentGameMode != GameMode.FreeMode)
        {
            FlyButton.gameObject.SetActive(true);
            missionArray = new MissionLevels[12];
            for (int i = 0; i < missionArray.Length; i++)
            {
                missionArray[i] = new MissionLevels();
            }

            missionArray[0].levelValues = new int[1] { 2 };

            missionArray[1].levelValues = new int[2] { 1, 1 };
            missionArray[2].levelValues = new int[3] { 2, 2, 5 };
            missionArray[3].levelValues = new int[5] { 1, 1, 1, 1, 5 };
            missionArray[4].levelValues = new int[5] { 2, 2, 2, 2, 5 };

            missionArray[5].levelValues = new int[7] { -2, -2, -2, -2, -1, -1, 5 };
            missionArray[6].levelValues = new int[4] { -1, -2, -3, 5 };
            missionArray[7].levelValues = new int[7] { -2, -2, -3, -3, -1, -1, 5 };


            missionArray[8].levelValues = new int[6] { -3, -3, -3, -3, -3, 7 };
            missionArray[9].levelValues = new int[6] { -3, -3, -2, -2, -1, 7 };
            missionArray[10].levelValues = new int[8] { -3, -3, -3, -3, -3, -3, -3, 7 };
            missionArray[11].levelValues = new int[8] { -2, -2, -2, -1, -1, -1, -1, 7 };

            // Passing false deactivates the joystick, radar, pause button and scroller, so only
            // the Fly button is usable until it is pressed.
            HideControls(false);
            // Puts the plane at paths[levelNo] and activates that level's objects.
            MoveToNextLevel();
        }
        else
        {
            // Free mode skips the fly button and the mission setup, so the timer starts at once,
            // the Sensor's hurdles get their free-mode set-up and the countdown display is hidden.
            gameTimer.StartTimer();
            // Free mode has no Fly step, so the countdown display and its parent are hidden and
            // the timer runs from the start.
            sensor.ResetAdjustments();
            Text_Time.gameObject.SetActive(false);
			Text_Time.transform.parent.gameObject.SetActive(false);
        }
		MoPubAds.hideBanner(true);
    }

    public void AdjustCrashCamera()
    {
        // The camera starts at the main camera's position and turns toward the plane. It then
        // moves 10 units up and 30 back along its own axes and aims again, giving a view of the
        // crash from behind and above.
        if (CrashCamera != null)
        {
            CrashCamera.transform.position = Camera.main.transform.position;
            CrashCamera.transform.LookAt(this.transform);
            CrashCamera.transform.Translate(0, 10, -30);
            CrashCamera.transform.LookAt(this.transform);
        }
    }

	void Update()
	{

        // The countdown only runs before game over and while the pause button is visible, which
        // means after Fly is pressed and while not paused.
        if (!GameConstants.isGameOver && PauseButton.activeSelf)
        {
            frontWheel.steerInputValue = FrontWingScript.wingInputValue;
            if (GameConstants.CurrentGameMode == GameMode.CareerMode)
            {
                CalculateTime();
                Text_Time.text = mm + ":" + (ss - seconds).ToString("00");
                // The sum reaches 0 only once no minutes are left. Traced from 10:00, the tenth
                // rollover leaves mm=0 and ss=600, so time runs out at 600 elapsed seconds.
                // isGameOver then stops this block from firing again.
                if ((mm + (ss - seconds)) <= 0)
                {
                    GameConstants.isGameOver = true;
                    ShowMissionStatMessage("Time's Up", "MissionFailed");
                }
            }
        }

        // On Android the back key, read as Escape, dismisses an open rating dialog the same way as
        // "not now".
        if (Input.GetKeyUp(KeyCode.Escape))
       { 
           if (Application.platform == RuntimePlatform.Android)
           {
               if (ratingDialog != null && ratingDialog.activeSelf)
               {
                   notNowButton_OnClickListener(ratingDialog);  
               }
           }
       }

		//Check for mission complete
		if(missionArray != null && missionIndex >= missionArray[GameConstants.levelNo].levelValues.Length && GameConstants.completeLevel)
		{
			GameConstants.totalCoins+= currentCoins;
			GameConstants.isGameOver = true;
			// The stored unlock count only grows. Completing level 3 stores at least 4, and
			// replaying level 1 leaves it unchanged.
			PlayerPrefs.SetInt("unlockedlevels" , Math.Max(PlayerPrefs.GetInt("unlockedlevels", 0), GameConstants.levelNo+1));
			PlayerPrefs.SetInt("totalcoins",GameConstants.totalCoins);
			PlayerPrefs.Save();
            Debug.Log("Game Mission Completed ");
            ShowMissionStatMessage("Level Completed", "MissionComplete");
			GameConstants.completeLevel = false;

		}
	}

	//Counts the remaining mission time down, rolling the minutes over when the seconds run out
    public void CalculateTime()
    {
        // The timer is counted down as mm minutes plus (ss - seconds). When the elapsed seconds
        // pass ss, 60 is added to ss and one minute is taken from mm. Example: with mm=10 and
        // ss=0, the display reads "10:00", then "9:59" at 1 second and "9:15" at 45 seconds.
        seconds = gameTimer.GetElapsedTime();
        int delta = ss - seconds;
        // The rollover happens once the seconds left go below zero, so CalculateTime has to run
        // at least once a second.
        if (delta < 0)
        {
            // With no minutes left to borrow, ss is left alone. The negative remainder then makes
            // Update's sum check end the level.
            if (mm != 0)
            {
                ss += 60;
                mm--;
            }
            else
            {
                return;
            }
        }
    }

	//Shows or hides the in-game controls
    public void HideControls(bool hideThem)
    {
        // The parameter is passed straight to SetActive, so true shows the controls and false
        // hides them. The objective marker follows it only in career mode. The camera button is
        // not touched.
        if (selectedObjective != null && GameConstants.CurrentGameMode == GameMode.CareerMode)
        {
            selectedObjective.SetActive(hideThem);
        }
        joyStickController.SetActive(hideThem);
        RadarController.SetActive(hideThem);
        PauseButton.SetActive(hideThem);
		ScrollerBg.SetActive(hideThem);

    }

	//Updates to the next level
    public void MoveToNextLevel()
    {
        // Requires entries for levelNo in both paths and levelsArray.
        transform.root.position = paths[GameConstants.levelNo].position;
        transform.root.rotation = paths[GameConstants.levelNo].rotation;
        levelsArray[GameConstants.levelNo].gameObject.SetActive(true);
        selectedObjective = levelsArray[GameConstants.levelNo].GetChild(1).gameObject;
        selectedObjectiveHurdles = levelsArray[GameConstants.levelNo].GetChild(0).gameObject;
        selectedObjective.SetActive(true);
        // Every hurdle child is reactivated so a replay or restart starts with the full set of
        // hurdles.
        for (int i = selectedObjectiveHurdles.transform.childCount, j = 0; j < i; j++)
        {
            selectedObjectiveHurdles.transform.GetChild(j).gameObject.SetActive(true);
        }
        sensor.ResetAdjustments();
    }

	/// <summary>
	/// Starts the game when fly button is pressed 
	/// </summary>
    /// <param name="sender">button game object</param>
    public void FlyButton_OnClick(GameObject sender)
    {
        // The sender is the Fly button itself.
        sender.SetActive(false);
        missionIndex = 0;

        HideControls(true);
        FlyButton.gameObject.SetActive(false);
        // The objective marker is hidden while flying.
        selectedObjective.SetActive(false);
        // Turning off kinematic hands the plane to physics, and the countdown starts at the same
        // moment.
        aircraftScript.rigidbody.isKinematic = false;
        gameTimer.StartTimer();
		
    }

    //Callback Methods when plane crashes while doing a mission level
    #region MissionCallBacks


    /// <summary>
    /// handles the mission 
    /// </summary>
    /// <param name="hurdleIndex"></param>
    public void CheckMissionStat(int hurdleIndex)
    {
        // Reports after game over are ignored.
        if (!GameConstants.isGameOver)
        {
            // A report past the last step changes nothing.
            if (GameConstants.CurrentGameMode != GameMode.FreeMode && missionIndex < missionArray[GameConstants.levelNo].levelValues.Length)
            {
                Debug.Log("Value: " + missionArray[GameConstants.levelNo].levelValues[missionIndex] + " Hit: " + hurdleIndex + " I: " + missionIndex);
                // A negative report is searched across the whole table and counts on the first
                // equal value. The match is not marked, so a repeated negative report counts
                // again. Example for level 6, {-1,-2,-3,5}: reporting -2 first gives missionIndex
                // 1 and 15 coins.
                if (hurdleIndex < 0)
                {
                    bool flag = false;
                    for (int i = 0; i < missionArray[GameConstants.levelNo].levelValues.Length; i++)
                    {
                        if (missionArray[GameConstants.levelNo].levelValues[i] == hurdleIndex)
                        {
                            flag = true;
                            missionIndex++;
                            CalculateScore(hurdleIndex);
                            break;
                        }
                    }
                }
                else
                {
                    // A positive report must equal the step at missionIndex. For example, hurdle 1
                    // arriving while {2,2,5} expects 2 ends the level.
                    if (missionArray[GameConstants.levelNo].levelValues[missionIndex] != hurdleIndex)
                    {
                        // Mismatched reports of 5, 6 or 7, logged as landing, take-off and ship
                        // landing, only write a log and leave the mission running.
                        if (hurdleIndex != 5 && hurdleIndex != 6 && hurdleIndex != 7)
                        {
                            Debug.Log("Mission Failed ");
                            GameConstants.isGameOver = true;
                            ShowMissionStatMessage("Level Failed", "MissionFailed");
                        }
                        else
                        {
                            if (hurdleIndex == 5)//Land
                            {
                                Debug.Log("Landing Completed But Failed ");
                            }
                            else if (hurdleIndex == 6)
                            {
                                Debug.Log(" FLight Take Off");
                            }
                            else if (hurdleIndex == 7)
                            {
                                Debug.Log(" Landing on Ship But Failed");
                            }
                        }

                    }

                    else
                    {
                        RingpassAudioSource.Play();
                        missionIndex++;
                        CalculateScore(hurdleIndex);
                        // The level finishes here only if completeLevel is already set. Otherwise
                        // Update finishes it once that flag is set. Example for {1,1}: two hits of
                        // 1 bring missionIndex to 2 and give 20 coins.
                        if (missionIndex >= missionArray[GameConstants.levelNo].levelValues.Length && GameConstants.completeLevel)
                        {
                            GameConstants.totalCoins += currentCoins;
                            GameConstants.isGameOver = true;
                            PlayerPrefs.SetInt("unlockedlevels", Math.Max(PlayerPrefs.GetInt("unlockedlevels", 0), GameConstants.levelNo + 1));
                            PlayerPrefs.SetInt("totalcoins", GameConstants.totalCoins);
                            PlayerPrefs.Save();
                            Debug.Log("Game Mission Completed ");
                            ShowMissionStatMessage("Level Completed", "MissionComplete");
                            GameConstants.completeLevel = false;

                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The sign is dropped, so -2 and 2 both pay 15. Values 4 and 6, and any others not listed, pay
    /// nothing.
    /// </summary>
    public void CalculateScore(int index)
    {
        switch (Mathf.Abs(index))
        {
            case 1: currentCoins+= 10;break;
            case 2: currentCoins+=15;break;
            case 3: currentCoins+=20;break;
            case 5: currentCoins+=20;break;
            case 7: currentCoins+=25;break;
     
        }
    }

	/// <summary>
	/// camSwitchFlag starts false, so the first press enables the inside camera. The outer camera
	/// is never disabled here.
	/// </summary>
	public void CameraButton_OnClick (GameObject sender)
	{
		camSwitchFlag = !camSwitchFlag; 
		InsideCamera.enabled  = camSwitchFlag;
	}


    /// <summary>
    /// Restores the 10:00 countdown and the end message's start position.
    /// </summary>
    public void ResetAirCraft()
    {
        gameTimer.reset();
        mm = 10;
        ss = 0;
        MissionStatsDisplayMessage.transform.position = MissionStatsDisplayMessageOldPosition;
        // Velocity is cleared only while the body is still dynamic, and then the body is frozen.
        if (!aircraftScript.rigidbody.isKinematic)
        {
            aircraftScript.rigidbody.velocity = new Vector3(0, 0, 0);
        }
        aircraftScript.rigidbody.isKinematic = true;

        REngineScript.SetEngineState(Engine.EngineState.Off);
        LEngineScript.SetEngineState(Engine.EngineState.Off);

        REngineScript.velocityValue = 0;
        LEngineScript.velocityValue = 0;

        REngineScript.Thrust = new Vector3(0, 0, 0);
        LEngineScript.Thrust = new Vector3(0, 0, 0);

        REngineScript.CurrentRPM = 0;
        LEngineScript.CurrentRPM = 0;

        //Send the PopUp screen down
        ScrollerBg.transform.GetChild(0).GetComponent<ScrollerDragScript>().Reset();

        // The plane goes back to the current level's start with its controls centred, and the step
        // count restarts from 0. currentCoins is left as it is.
        transform.root.position = paths[GameConstants.levelNo].position;
        transform.root.rotation = paths[GameConstants.levelNo].rotation;

        SetFrontWingRotation(0);
        SetBackWingRotation(0);
        frontWheel.steerInputValue = 0;
        missionIndex = 0;

    }

    /// <summary>
    /// The message slides 9.3 units left over 1 second. iTween then calls HideMissionStatMessage on
    /// this object, passing callbackMethodName. callbackMethodName must exactly match a public
    /// method here, such as "MissionComplete" or "MissionFailed".
    /// </summary>
    public void ShowMissionStatMessage(string message, string callbackMethodName)
    {
        if (GameConstants.isCrashed)
        {
            CrashCamera.enabled = true;
            AdjustCrashCamera();
        }

        CalculateGameOverCredentials();

        MissionStatsDisplayMessage.text = message;
        iTween.MoveBy(MissionStatsDisplayMessage.gameObject, iTween.Hash("x", -9.3f,
                                                                         "time", 1,
                                                                         "easetype", iTween.EaseType.easeOutBack,
                                                                         "oncomplete", "HideMissionStatMessage",
                                                                         "oncompletetarget", gameObject.transform.gameObject,
                                                                         "oncompleteparams", callbackMethodName));

    }
    /// <summary>
    /// A second slide of 9.3 units over 1.2 seconds moves the message off, then calls the named
    /// method. The game-over dialog therefore appears about 2.2 seconds after the message starts.
    /// </summary>
    public void HideMissionStatMessage(string callbackMethodName)
    {
        Debug.Log("Mission fail Called " + callbackMethodName);
        iTween.MoveBy(MissionStatsDisplayMessage.gameObject, iTween.Hash(
                                                              "x", -9.3f, "time", 1.2f, "delay", 0,
                                                              "easetype", iTween.EaseType.easeOutBack,
                                                              "oncomplete", callbackMethodName,
                                                              "oncompletetarget", gameObject.transform.gameObject)
            );
    }

    public void MissionComplete()
    {
        GameConstants.completeLevelAllConditions = true;

        Debug.Log("Mission Completed Called ");

        if (CrashCamera != null)
        {
            CrashCamera.enabled = false;
        }
        // "rateus" counts completions, and -1 means the player chose "like it". Trace: 0 → 1 on
        // the first completion, then 2 on the second, which shows the dialog and stores 0 again.
        int rateMe = PlayerPrefs.GetInt("rateus", 0);
        if (rateMe != -1)
            PlayerPrefs.SetInt("rateus", rateMe + 1);
        // The rating dialog appears on every second completed mission. Choosing "like it" stores
        // -1, after which it never shows again.
        if (PlayerPrefs.GetInt("rateus", 0) == 2 && PlayerPrefs.GetInt("rateus", 0) != -1)
        {
            EnableButtons(false);
            ratingDialog.SetActive(true);
            PlayerPrefs.SetInt("rateus", 0);
        }
        // The Next button is only shown after a completion.
        GameOverDialog.transform.FindChild("Over_NextButton").gameObject.SetActive(true);
        // Deactivates the finished level's root, the objective's parent, before the next level is
        // activated.
        selectedObjective.transform.parent.gameObject.SetActive(false);
        FlyButton.gameObject.SetActive(false);
        GameOverDialog.SetActive(true);
        // The plane is reset while the dialog is already showing.
        ResetAirCraft();
        GameConstants.isGameOver = true;
        GameConstants.isCrashed = false;
        Text_Over_Caption.text = "Level Complete";
		// An interstitial ad is requested and the banner shown at level end. Start, Next and
		// Restart hide the banner again.
		MoPubAds.requestInterstitalAd( MoPubAds._interstitialOnGpEndId );
		MoPubAds.hideBanner( false );
        PlayerPrefs.Save();
		HideControls(false);
    }
    public void MissionFailed()
    {
        Debug.Log("Mission Failed ");

        HideControls(false);
        if (CrashCamera != null)
            CrashCamera.enabled = false;

        Text_Over_Caption.text = "Level Failed";

        GameOverDialog.SetActive(true);
        // Next is hidden, so a failed level can only be restarted or left.
        GameOverDialog.transform.FindChild("Over_NextButton").gameObject.SetActive(false);
        // Restores the root rigidbody's drag to 0.055 and reactivates children 1 to 4 of the root,
        // and the first child of child 3. The plane hierarchy must therefore have at least five
        // children.
        transform.root.rigidbody.drag = 0.055f;
        transform.root.GetChild(1).gameObject.SetActive(true);
        transform.root.GetChild(2).gameObject.SetActive(true);
        transform.root.GetChild(3).GetChild(0).gameObject.SetActive(true);
        transform.root.GetChild(4).gameObject.SetActive(true);

        // Free mode has no objective or Fly step to hide.
        if (GameConstants.CurrentGameMode != GameMode.FreeMode)
        {
            selectedObjective.SetActive(false);
            FlyButton.gameObject.SetActive(false);
        }

        ResetAirCraft();
        MoPubAds.requestInterstitalAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.hideBanner(false);
        GameConstants.isGameOver = true;

    }
	/// <summary>
	/// On completion, totalCoins already includes this run's coins because they are added before
	/// the end message starts. On failure it does not.
	/// </summary>
	public void CalculateGameOverCredentials(){
        Debug.Log("Mission fail Called CalculateGameOverCredentials ");
        int elapsed = gameTimer.GetElapsedTime();
        if (elapsed > 0)
        {
            // Shown as minutes and two-digit seconds. Example: 125 elapsed seconds shows as "2:05".
            // Nothing is written when the elapsed time is 0.
            Over_Text_Time.text = (elapsed / 60) + ":" + (elapsed % 60).ToString("00");
            Text_TotalCoins.text = GameConstants.totalCoins +string.Empty;
            Text_Coins.text =  currentCoins +string.Empty;
        }
    }

    public void likeItButton_OnClickListener(GameObject sender)
    {
        // -1 stops MissionComplete from counting, so the dialog never shows again. The store page
        // is opened on Android only.
        PlayerPrefs.SetInt("rateus", -1);
        PlayerPrefs.Save();
        ratingDialog.SetActive(false);
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER&hl=en");

        }
        EnableButtons(true);
    }

    public void notNowButton_OnClickListener(GameObject sender)
    {
        // Storing 0 means the dialog comes back after two more completions.
        ratingDialog.SetActive(false);
        EnableButtons(true);
        PlayerPrefs.SetInt("rateus", 0);
        PlayerPrefs.Save();
    }
    public void EnableButtons(bool val)
    {
        // val is passed to each game-over button's DialogButton.SetActive, so the buttons are
        // disabled while the rating dialog is up. The Next button is checked for null before use.
        GameOverDialog.transform.FindChild("Over_MenuButton").GetComponent<DialogButton>().SetActive(val);
        GameOverDialog.transform.FindChild("Over_RestartButton").GetComponent<DialogButton>().SetActive(val);
        if (GameOverDialog.transform.FindChild("Over_NextButton") != null)
        {
            GameOverDialog.transform.FindChild("Over_NextButton").GetComponent<DialogButton>().SetActive(val);
        }
		
    }
    public void PauseButton_OnClick(GameObject sender)
    {
        Debug.Log("game pasue " + GameConstants.pause);
        // A time scale of 0 freezes physics. Hiding the pause button also stops Update's countdown
        // block.
        GameConstants.pausegame = true;
        GamePauseDialog.SetActive(true);
		PauseButton.SetActive(false);
		CameraButton.SetActive(false);
		ScrollerBg.SetActive(false);
        TransparentBackground.SetActive(true);
        Time.timeScale = 0;
    }

    public void MenuButton_OnClick(GameObject sender)
    {
        // Loads the "MainMenu" scene. That scene's code takes over from here.
        Application.LoadLevel("MainMenu");
    }

    public void ResumeButton_OnClick(GameObject sender)
    {
        // Undoes every step of PauseButton_OnClick.
        GameConstants.pausegame = false;
        PauseButton.SetActive(true);
        CameraButton.SetActive(true);
		ScrollerBg.SetActive(true);        
        GamePauseDialog.SetActive(false);
		TransparentBackground.SetActive(false);
        Time.timeScale = 1;

    }
    public void GameOver_NextButton_OnClick(GameObject sender)
    {
        Time.timeScale = 1;
        GameConstants.Reset();
        gameTimer.reset();
        // levelNo stops at totalLevels - 1, so Next after the last level replays that level.
        if (GameConstants.levelNo < GameConstants.totalLevels - 1)
        {
            GameConstants.levelNo++;
        } //Load Next Level
        currentCoins = 0;
        // The plane was already reset by MissionComplete. Here the Sensor is reset, the coins are
        // cleared and the new level waits for Fly, with the controls hidden.
        GameObject.Find("Sensor").GetComponent<Sensor>().Reset();
        FlyButton.gameObject.SetActive(true);
        GameOverDialog.SetActive(false);
		MoPubAds.hideBanner(true);
        HideControls(false);
        MoveToNextLevel();
		
    }

    /// <summary>
    /// Clears the pause, the dialogs and the run's coins for either kind of restart.
    /// </summary>
    public void RestartButton_OnClick(GameObject sender)
    {

        GameConstants.pausegame = false;
        Time.timeScale = 1;
        GameConstants.Reset();
        GameObject.Find("Sensor").GetComponent<Sensor>().Reset();
        PauseButton.SetActive(true);
        CameraButton.SetActive(true);
        ScrollerBg.SetActive(true);
        GameOverDialog.SetActive(false);
		MoPubAds.hideBanner(true);
        GamePauseDialog.SetActive(false);
		TransparentBackground.SetActive(false);       
		GameConstants.pause = true;
        gameTimer.reset();
        currentCoins = 0;

        // Mission modes return to the current level's start and wait for Fly. Free mode resets the
        // plane and flies again at once, with the timer running.
        if (GameConstants.CurrentGameMode != GameMode.FreeMode)
        {
            ResetAirCraft();
            FlyButton.gameObject.SetActive(true);
            HideControls(false);
            MoveToNextLevel();
        }
        else
        {
            ResetAirCraft();
            joyStickController.SetActive(true);
            aircraftScript.rigidbody.isKinematic = false;
            gameTimer.StartTimer();
            HideControls(true);
        }
    }

    #endregion

    public int GetAltitude()
    {
        // The fractional part of the aircraft's altitude is dropped.
        return (int)aircraftScript.GetAltitude();
    }

    public void SetEnginePower(float input)
    {
        LEngineScript.engineInputValue = input;
        REngineScript.engineInputValue = input;

    }
    public void SetFrontWingRotation(float val)
    {
        FrontWingScript.wingInputValue = val;
        FrontWingScript2.wingInputValue = val;
        // The nose wheel gets the same value. Update keeps it in step with the front wing as well.
        frontWheel.steerInputValue = val;
    }
    public void SetBackWingRotation(float val)
    {
        BackWingScript.wingInputValue = val;
        // The second back surface gets the negated value, so 0.5 becomes -0.5.
        BackWingScript2.wingInputValue = -val;
    }
  

    private bool isInBounds(Rect rect, Vector2 position)
    {
        // Screen input has its origin at the bottom left, but the Rect is measured from the top.
        // The y value is flipped before testing: with a screen height of 800, a touch at y=100 is
        // tested at 700.
        Vector2 inputPosition = new Vector2(position.x, Screen.height - position.y);
        return rect.Contains(inputPosition);
    }

    public AudioSource CreateAudioSource(AudioClip clip)
    {
        // Each call adds a new AudioSource to this object. It is silent until Play is called and
        // fades linearly; the caller sets maxDistance.
        AudioSource Source = gameObject.AddComponent<AudioSource>();
        Source.clip = clip;
        Source.playOnAwake = false;
        Source.loop = false;
        Source.rolloffMode = AudioRolloffMode.Linear;
        Source.Stop();
        return Source;
    }

    private Timer CreateTimer(int delay_)
    {

        // Clones the scene object named "Timer" at the origin and sets its duration from delay_.
        GameObject go = (GameObject)Instantiate(GameObject.Find("Timer").gameObject, Vector3.zero, Quaternion.identity);
        Timer stopwatch = (Timer)go.GetComponent("Timer");
        stopwatch.SetTimeDuration(delay_);
        return stopwatch;
    }

    void OnApplicationQuit()
    {
        // Only on iPhone and Android is analytics closed on quit.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
            AGameUtils.closeAnalytics();
        }

    }


    void OnApplicationPause(bool pauseStatus)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // On iPhone and Android, analytics is closed when the app is paused. It is reopened on
            // resume only on Android.
            if (pauseStatus)
            {
                AGameUtils.closeAnalytics();
            }
            else
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    AGameUtils.initAnalytics();
                }
            }
        }
    }
}
