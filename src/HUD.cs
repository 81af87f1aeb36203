/*
 * In-game HUD for both modes. Each frame, Update reads the touches and ProcessTouch raycasts each
 * one from hudCamera to set the static input state (IsAccelerating, IsReversing,
 * IsHandBrakePressed, Horizontal) that other code reads. Buttons and other objects reach the
 * remaining handlers by message name: pause, retry, controls and camera switching, sound, the
 * health display and revive-by-video. Speed levels run a 3-2-1-Go countdown, then a
 * once-per-second LevelTimer that opens the revive popup when it reaches zero.
 */
using UnityEngine;


public class HUD : MonoBehaviour {

    public Camera hudCamera;
    public GameObject CockpitCamera;
    public GameObject MainCam;
    public GameObject RevivePopup;
    CamSmoothFollow cam;
    public tk2dTextMesh lblHP;
    public tk2dTextMesh NewText;
    public tk2dSprite Countdown;
    /// <summary>
    /// SetHP indexes entries 0 to 2, so at least three are needed.
    /// </summary>
    public tk2dSprite[] hps;
    public tk2dTextMesh lblLevelNum;
    public tk2dTextMesh LevelTime;
    public tk2dTextMesh txtLapNumber;


    /// <summary>
    /// Current camera view, cycled from 1 to 3 by OnCamClicked.
    /// </summary>
    public int CameraViewPosition;
    /// <summary>
    /// Seconds left in a speed level; because it is static, the value set before Start is what the
    /// HUD first shows.
    /// </summary>
    static public int LevelTimer;
    static public int TimerFor3Star;
    static public int TimerFor2Star;
    static public int TotalLaps;
    
    private int CountdownTime;

    /// <summary>
    /// Steering input in the range -1 to 1, written here by touch handling.
    /// </summary>
    public static float Horizontal = 0;
    public GameObject BtnSound,HealthPanel,Bang1,Bang2;
    Transform level;
    public Transform pauseScreen;
    public Transform controlsScreen;

    public Transform[] leftSteeringControls;
    public Transform[] rightSteeringControls;
    public Transform[] leftArrowControls;
    public Transform[] rightArrowControls;

    public Transform LapPanel;
    public Transform TimePanel;
    
    public static bool IsAccelerating;
    public static bool IsReversing; 
    public static bool IsHandBrakePressed;

    ///////////////////////////////
    void Start()
    {
        // Camera.main must carry CamSmoothFollow, and the scene must contain objects named
        // "Cockpit Camera", "Main Camera" and "Level".
        cam = Camera.main.GetComponent<CamSmoothFollow>();
        CockpitCamera = GameObject.Find("Cockpit Camera").gameObject;
        CockpitCamera.SetActive(false);
        MainCam = GameObject.Find("Main Camera");
        level = GameObject.Find("Level").transform;        
        CameraViewPosition = 1;            
        lblLevelNum.text = Level.Number.ToString();
        lblLevelNum.Commit();
        LevelTime.text = LevelTimer.ToString();
        LevelTime.Commit();

        // All control sets are hidden first so that only the saved scheme's set ends up visible.
        DisableAllControls();
        EnableCurrentControls();

        // Parking levels show health but no timer; speed levels show the reverse.
        if (!ChapterSelection.isParkingLevel)
        {
            HealthPanel.SetActive(false);
        }
        else
        {
            TimePanel.gameObject.SetActive(false);
        }
        
        if (Level.isLapRace)
        {
            LapPanel.gameObject.SetActive(true);
            txtLapNumber.text= "1/" + TotalLaps;
            txtLapNumber.Commit();
        }
        else
        {
            LapPanel.gameObject.SetActive(false);
            txtLapNumber.text = string.Empty;
            txtLapNumber.Commit();
        }
        
        if(Game.IsSoundEnabled)
            BtnSound.GetComponent<tk2dSprite>().SetSprite("Btn_Sound2");
        else
            BtnSound.GetComponent<tk2dSprite>().SetSprite("Btn_Sound1");

        //Text
        NewText.gameObject.SetActive(!Game.IsNewCameraTried);

        //Countdown
        if (ChapterSelection.isParkingLevel)
        {
            Countdown.gameObject.SetActive(false);            
        }
        else
        {
            // The countdown runs first at 0.5 s and then every 0.75 s; StartCountdown starts the
            // level timer when it ends.
            CountdownTime = 3;
            InvokeRepeating("StartCountdown", 0.5f,0.75f);  
        }

    }


    void DisableAllControls(){
        for (int i = 0; i < leftSteeringControls.Length; i++)
        {
            leftSteeringControls[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < rightSteeringControls.Length; i++)
        {
            rightSteeringControls[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < leftArrowControls.Length; i++)
        {
            leftArrowControls[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < rightArrowControls.Length; i++)
        {
            rightArrowControls[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Losing application focus pauses the game just as the pause button does.
    /// </summary>
    void OnApplicationFocus(bool focus) { if (!focus) { OnPauseClicked(); } }

    /// <summary>
    /// A scheme value matching no case leaves every control set hidden.
    /// </summary>
    void EnableCurrentControls()
    {
        switch (Game.CurrentControls)
        {
            case ControlScheme.SteeringLeft:

                for (int i = 0; i < leftSteeringControls.Length; i++)
                {
                    leftSteeringControls[i].gameObject.SetActive(true);
                }
                break;

            case ControlScheme.SteeringRight:
                for (int i = 0; i < rightSteeringControls.Length; i++)
                {
                    rightSteeringControls[i].gameObject.SetActive(true);
                }
                break;

            case ControlScheme.ArrowsLeft:
                for (int i = 0; i < leftArrowControls.Length; i++)
                {
                    leftArrowControls[i].gameObject.SetActive(true);
                }
                break;

            case ControlScheme.ArrowsRight:
                for (int i = 0; i < rightArrowControls.Length; i++)
                {
                    rightArrowControls[i].gameObject.SetActive(true);
                }
                break;
        }
    }

    void Update()
    {
        // After a win or a loss, input is forced to a braked standstill and touches are ignored.
        if (Level.isLevelComplete || Level.isLevelFailed)
        {
            IsAccelerating = false;
            IsReversing = false;
            Horizontal = 0f;
            IsHandBrakePressed = true;
            return;
        }

    	int touchCount = Input.touchCount;
        
    	// set flags
    	IsAccelerating = false;
    	IsReversing = false;
        IsHandBrakePressed = false;

        // Arrow schemes let steering fall back toward 0 by 10 percent per decay step;
        // steering-wheel schemes keep their value.
        if (Game.CurrentControls != ControlScheme.SteeringLeft && Game.CurrentControls != ControlScheme.SteeringRight)
        {
            Horizontal *= 0.9f;
        }
        
        // reset all buttons
    	
    
    	IsHandBrakePressed = false;

    	// Each active touch is applied in turn, so several held buttons combine.
    	for (int i = 0; i < touchCount; i++) 
        {
    		Touch t = Input.GetTouch(i);
    		ProcessTouch(t);
    	}
    }

    void ProcessTouch(Touch t) {
    	RaycastHit hit;
    	// A touch that hits no collider only gets the closing decay below.
    	if (Physics.Raycast(hudCamera.ScreenPointToRay(t.position), out hit)) {
    		switch (hit.collider.gameObject.layer) {
                case 10:
                    IsAccelerating = true;
                    break;
                case 11:
                    IsReversing = true;                    
                    break;
                // Layers 15 and 16 nudge steering by 0.35 per touch per frame. For example, with
                // an arrow scheme and layer 16 held from rest, the Update decay leaves 0, adding
                // 0.35 gives 0.35 and the closing decay gives 0.315; on the next frame 0.2835 plus
                // 0.35 gives 0.6335, which decays to 0.57.
                case 15:{
                    Horizontal -= 0.35f;
                    Horizontal = Mathf.Clamp(Horizontal, -1f, 1f);                  
		        }
    		    break;
    
    	        case 16:{
                    Horizontal += 0.35f;
                    Horizontal = Mathf.Clamp(Horizontal, -1f, 1f);    
    	        	}
    	        break;
    
                case 9:
                    IsHandBrakePressed = true;
    	           break;

                // In arrow schemes, touches on any other layer add one more decay step.
                default:
                    if (Game.CurrentControls != ControlScheme.SteeringLeft && Game.CurrentControls != ControlScheme.SteeringRight)
                    {
                        Horizontal *= 0.9f;               
                    }
                    break;

    		}
    	}

        if (Game.CurrentControls != ControlScheme.SteeringLeft && Game.CurrentControls != ControlScheme.SteeringRight)
        {
            Horizontal *= 0.9f;
        }
    }
    ///////////////////////////////////
    
    void OnPauseClicked()
    {
        // Pausing is refused once the level is won or lost.
        if (Level.isLevelComplete || Level.isLevelFailed)
            return;

        GameObject.Find("Level").SendMessage("DisableRearCamera", true);
        // Clears the back-key latch so Escape can be handled again while paused.
        BackbuttonManager.isBackPressed = false;
        // Time is slowed to 0.001 rather than stopped; OnResumeClicked restores it to 1.
        Time.timeScale = 0.001f;
        pauseScreen.gameObject.SetActive(true);
        UDServices.HideAllBanners();
        UDServices.ShowNativeRect();
    }

    void OnRetryClicked()
    {
        // The shared counter rises on every retry. Every fourth count shows a video ad and the
        // other even counts show an interstitial, so counts 1 to 4 give nothing, an interstitial,
        // nothing, then a video.
        if ((++Intro.InterstitialInterval) % 4 == 0)
        {
            UDServices.ShowUnityVideoAd();
        }
        else
          if (Intro.InterstitialInterval % 2 == 0)
        {
            UDServices.ShowInterstitial();
        }

        // The counter has already advanced even when a finished level skips the reload.
        if (Level.isLevelComplete || Level.isLevelFailed)
            return;
        // Reloads the current level by mode prefix and number, for example "Speed_7" for speed
        // level 7.
        if (ChapterSelection.isParkingLevel)
            Loader.LoadLevel("Level_" + Level.Number);
        else
            Loader.LoadLevel("Speed_" + Level.Number);
    }

    void OnControlsClicked()
    {
        if (Level.isLevelComplete || Level.isLevelFailed)
            return;

        GameObject.Find("Level").SendMessage("DisableRearCamera", true);
        // Time stays slowed until OnControlsScreenClosed resets it.
        Time.timeScale = 0.001f;
        controlsScreen.gameObject.SetActive(true);
    }

    void OnCamClicked()
    {
        if (Level.isLevelComplete || Level.isLevelFailed)
            return;

        CameraViewPosition++;
        // Wraps from 3 back to 1. The views are a follow camera at height 5, a follow camera at
        // height 15, and then the cockpit camera.
        if (CameraViewPosition == 4)
            CameraViewPosition = 1;
        
        if(CameraViewPosition == 1) {
            
            MainCam.GetComponent<Camera>().enabled = true;
            CockpitCamera.gameObject.SetActive(false); 
            
            Game.CamHeight = 5;
            cam.height = Game.CamHeight;
        }
        else if (CameraViewPosition == 2) {
           
            MainCam.GetComponent<Camera>().enabled = true;
            CockpitCamera.gameObject.SetActive(false);
            
            Game.CamHeight = 15;
            cam.height = Game.CamHeight;
        }
        else if (CameraViewPosition == 3) {
           
            MainCam.GetComponent<Camera>().enabled = false;
            CockpitCamera.gameObject.SetActive(true);

            // Using the cockpit view once hides the new-camera notice for good, because the flag
            // is saved.
            Game.IsNewCameraTried = true;
            //Text
            NewText.gameObject.SetActive(!Game.IsNewCameraTried);
        }

    }
        
    void SetHP(int hp)
    {

        lblHP.text = hp.ToString();
        lblHP.Commit();

        // Shows one icon per remaining hit point, up to three; for example, hp 2 shows the first
        // two.
        hps[0].gameObject.SetActive(hp >= 1);
        hps[1].gameObject.SetActive(hp >= 2);
        hps[2].gameObject.SetActive(hp >= 3);

        // At zero or below, the rear camera is turned off and the revive offer appears.
        if (hp < 1)
        {
            GameObject.Find("Level").SendMessage("DisableRearCamera", true);
            RevivePopup.SetActive(true);
        }
    }
    
    void OnResumeClicked()
    {
        UDServices.HideNativeRect();
        UDServices.ShowBannerTop();
        GameObject.Find("Level").SendMessage("DisableRearCamera", false);
        // VideoCompleted also calls this method to restore time and banners.
        Time.timeScale = 1f;
        pauseScreen.gameObject.SetActive(false);
    }
    
    void ShowWinCamRotate()
    {
        // Racing wins also show the Bang objects, and the view returns to the follow camera at
        // height 5.
        if (ChapterSelection.isRacingLevel)
        {
            Bang1.SetActive(true);
            Bang2.SetActive(true);            
        }

        CockpitCamera.SetActive(false);
        MainCam.GetComponent<Camera>().enabled = true;

        Game.CamHeight = 5;
        cam.height = Game.CamHeight;
    }
    
    void OnMenuClicked()
    {
        UDServices.ShowInterstitial();
        if (ChapterSelection.isParkingLevel)
            Loader.LoadLevel("03_1 LevelSelect");
        else
            Loader.LoadLevel("03_2 LevelSelect");
    }

    void OnSoundClicked()
    {
        // Flips and saves the sound preference, then updates the icon and tells the Level to
        // toggle its sound.
        Game.IsSoundEnabled = !Game.IsSoundEnabled;
        if (Game.IsSoundEnabled)
            BtnSound.GetComponent<tk2dSprite>().SetSprite("Btn_Sound2");
        else
            BtnSound.GetComponent<tk2dSprite>().SetSprite("Btn_Sound1");
        
        GameObject.Find("Level").SendMessage("ToggleSound");
    }

    void OnControlsScreenClosed()
    {
        // Each scheme-selection handler below ends here, which rebuilds the visible controls from
        // the newly saved scheme.
        Time.timeScale = 1f;
        GameObject.Find("Level").SendMessage("DisableRearCamera", false);
        controlsScreen.gameObject.SetActive(false);
        
        // re-enable controls
        DisableAllControls();
        EnableCurrentControls();
    }
    
    void NoTOwatchVideo()
    {
        // Declining the video ends the level as a loss.
        GameObject.Find("Level").SendMessage("OnLevelLoseMessage");
    }
    
    void YesTOwatchVideo()
    {
        // Names this object and VideoCompleted as the callback target before the rewarded ad is
        // shown.
        UDServices.CallbackGO = gameObject;
        UDServices.CallbackFunction = "VideoCompleted";
        UDServices.ShowRewardedAd();        
    }

    void VideoCompleted(bool status)
    {
        // Time and banners are restored first, whatever the outcome.
        OnResumeClicked();
        if(status)
        {
            if (ChapterSelection.isParkingLevel)
            {
                GameObject.Find("Level").SendMessage("OnVehHit", 1);
                GameObject.Find("Level").SendMessage("DisableRearCamera", false);
                RevivePopup.SetActive(false);
            }
            else
            {
                // A speed-level revive grants 11 seconds and restarts the per-second timer.
                LevelTimer = 11;
                InvokeRepeating("LevelTimeCount",0f,1);
                RevivePopup.SetActive(false);           
            }       
        }
        else
        {
            NoTOwatchVideo();
        }
        
        Debug.Log(LevelTimer);
    }

    void OnSteeringLeftSelected()
    {
        Game.CurrentControls = ControlScheme.SteeringLeft;
        OnControlsScreenClosed();
    }

    void OnSteeringRightSelected()
    {
        Game.CurrentControls = ControlScheme.SteeringRight;
        OnControlsScreenClosed();
    }

    void OnArrowLeftSelected()
    {
        Game.CurrentControls = ControlScheme.ArrowsLeft;
        OnControlsScreenClosed();
    }

    void OnArrowRightSelected()
    {
        Game.CurrentControls = ControlScheme.ArrowsRight;
        OnControlsScreenClosed();
    }
    
    void LevelTimeCount()
    {
        if (!Level.isLevelComplete) 
        {        
            // Post-decrement shows the current value and then lowers it. So the blink check below
            // fires on the tick that displays 12, and the timer stops on the tick that displays 1.
            LevelTime.text = (LevelTimer--).ToString();
            LevelTime.Commit();

            if (LevelTimer == 11)
            {
                InvokeRepeating("BlinkTime", 1.0f, 0.35f);
            }

            if (LevelTimer <= 0)
            {
                CancelInvoke("LevelTimeCount");
                // The revive popup then offers more time through the rewarded-video flow.
                RevivePopup.SetActive(true);
            }
        }
    }
    
    bool isRed = false;
    /// <summary>
    /// Alternates the timer text between red and white on each call.
    /// </summary>
    void BlinkTime()
    {
        if (!isRed)
            LevelTime.color = Color.red;
        else
            LevelTime.color = Color.white;

        isRed = !isRed;
    }

    void StartCountdown()
    {
        Countdown.gameObject.transform.localScale=new Vector3(1,1,1);
        // Traced from CountdownTime 3, the first three calls show "3", "2" and "1". On the fourth
        // call the value drops to -1 and shows "Go", and on the fifth it reaches -2 and the
        // countdown ends.
        if (CountdownTime == 3)
            Countdown.SetSprite("3");
        else if (CountdownTime == 2)
            Countdown.SetSprite("2");		
		
        if (CountdownTime == 1)
            Countdown.SetSprite("1");
        CountdownTime--;

		
        // Each tick first resets the scale to 1, then starts scaleTo growing it to 1.5 over 0.8.
        Countdown.gameObject.transform.scaleTo(0.8f, new Vector3(1.5f,1.5f,1.5f), false);
		
        if (CountdownTime == -1)
            Countdown.SetSprite("Go");
		
        // On the final tick, the level timer starts one second later and the Level receives
        // CountdownOver.
        if (CountdownTime == -2)
        {
            Countdown.gameObject.SetActive(false);
            InvokeRepeating("LevelTimeCount", 1, 1);
            CancelInvoke("StartCountdown");
            level.SendMessage("CountdownOver");

        }
    }
    
    /// <summary>
    /// lap is shown over TotalLaps, as in 2/3.
    /// </summary>
    void NextLapStarted(int lap)
    {   
        txtLapNumber.text = lap + "/" + TotalLaps;
        txtLapNumber.Commit();       
    }
    
}
