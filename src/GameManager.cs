/*
 * Runs one play session of a level. Awake resets time, UI and completion flags, clones the
 * selected level and spawns the selected ship, saving its spawn pose in watchvideo statics. Start
 * sets the star goal, zeroes the "CollectedRings" count, starts music and informs AdsManager.
 * During play CheckLevelComplete counts stars, LevelWin scores and unlocks the next level, and
 * LevelFail offers the watch-video page before ShowLevelFailPage shows the fail screen. ResetShip
 * returns the ship to its spawn pose. State is shared through static fields, StaticVariables and
 * PlayerPrefs keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public static GameManager Instance = null;

    public GameObject[] Levels;
    public GameObject my_playerShip;
    public GameObject[] prefab_Ship;
	public static int TOTALSCORE;
	public static int BONUSSCORE;
	public static int LEVELSCORE;
	public static int PickUpPoints;
	public static int PickUpPointsCount;
    public GameObject LevelFail_UI;
    public GameObject LevelComplete_UI;
    public GameObject Pause_UI;
    public GameObject Controls_UI;
    public GameObject TaskDisplay_UI;
    public GameObject[] mySteer_Slider;
    AudioSource Play_BGS;
    AudioSource LF_BGS;
    AudioSource LC_BGS;
    public static bool Is_GameStart;
    public GameObject SharePopUp;
    public GameObject Ratepopup ;
    public UnityEngine.UI.Text ShareText;
    public UnityEngine.UI.Text TargetText;
	public UnityEngine.UI.Text ratetext;
	public GameObject WatchVideoPage;
    public GameObject FBSharePopup;

	public GameObject Cam;
	GameObject NewLevel;
	public int MyReward;
	/// <summary>
	/// Static, so it survives scene reloads; ShowLevelFailPage counts 1, 2, then resets to 0 on the
	/// third fail.
	/// </summary>
	static int LevelFailCount;

    public bool WatchedVideo;
    public static GameObject AI_Ship;
    public static bool Is_DriveStart;

    public static int PresentLevel;

    public Text TaskTest;

    public static int targetRing;

    public static bool AllStarsCollected;

    void Awake()
    {
        // Time.timeScale carries across scene loads, so it is reset to 1 before the level starts.
        Time.timeScale = 1;
        Instance = this;
        PickUpPointsCount = 0;
        LevelsEnable();
        ShipSelectedCall();
        SharePopUp.SetActive(false);
        LevelFail_UI.SetActive(false);
        LevelComplete_UI.SetActive(false);
        WatchVideoPage.SetActive(false);
        Pause_UI.SetActive(false);
        Controls_UI.SetActive(true);
        TaskDisplay_UI.SetActive(true);
        StaticVariables.sv_levelFailed = false;
        StaticVariables.sv_levelComplete = false;
        // Set in Awake because Start's SetRingsAsGoal and ad calls read it.
        PresentLevel = StaticVariables.my_levelSelected;
        Debug.Log("curnt lvl=" + PresentLevel);
    }

    // Use this for initialization
    void Start()
    {
        Is_GameStart = false;
        AllStarsCollected = false;
        SetRingsAsGoal();
        // The star count lives in PlayerPrefs and is zeroed on every level start, so the label
        // reads 0 out of the goal.
        PlayerPrefs.SetInt("CollectedRings", 0);
        For_Sounds();

		if(AdsManager.Instance){
			AdsManager.Instance.SetStatus(ReachedPage.InGame, PresentLevel);
		}

		TargetText.text = "" + PlayerPrefs.GetInt ("CollectedRings") + "/" + targetRing;
    }

    void For_Sounds()
    {
        // The music sources are found by object name; if one is missing, GetComponent on the null
        // result throws.
        Play_BGS = GameObject.Find("Play_BGS").GetComponent<AudioSource>();
        LF_BGS = GameObject.Find("LF_BGS").GetComponent<AudioSource>();
        LC_BGS = GameObject.Find("LC_BGS").GetComponent<AudioSource>();
        Play_BGS.Play();
        LF_BGS.Stop();
        LC_BGS.Stop();

        iTween.AudioTo(Play_BGS.gameObject, iTween.Hash("audiosource", Play_BGS, "volume", 0.75f, "time", 3f));
    }

    public static void SaveScore()
    {
        PlayerPrefs.SetInt("SHIPSIMULATOR", TOTALSCORE);
        GetSavedScore();
    }

    /// <summary>
    /// Loads the saved total into TOTALSCORE; when the key has never been written, it stores and
    /// returns 0.
    /// </summary>
    public static int GetSavedScore()
    {
        if (PlayerPrefs.HasKey("SHIPSIMULATOR"))
        {
            TOTALSCORE = PlayerPrefs.GetInt("SHIPSIMULATOR");
        }
        else
        {
            TOTALSCORE = 0;
            PlayerPrefs.SetInt("SHIPSIMULATOR", TOTALSCORE);
        }

        return TOTALSCORE;
    }

    public void ShipSelectedCall()
    {

        // my_shipSelected is 1-based, so ship 2 spawns prefab_Ship[1]; with no match,
        // my_playerShip keeps its Inspector value. The spawn pose goes to watchvideo for
        // ResetShip.
        for (int i = 0; i < prefab_Ship.Length; i++)
        {
            if (StaticVariables.my_shipSelected == i + 1)
            {
                my_playerShip = Instantiate(prefab_Ship[i], new Vector3(631.5f, 124f, 151.6f), Quaternion.identity);
                watchvideo.Ship = my_playerShip;
                watchvideo.ShipPosi = new Vector3(631.5f, 124f, 151.6f);
                watchvideo.ShipRot = Quaternion.identity;
            }
        }
    }

    public void AsksharePopUp()
    {
        
        FBSharePopup.SetActive(true);

    }

    
    public void HideFbShare()
    {
        
        FBSharePopup.SetActive(false);
    }


    public void LevelsEnable()
    {
        // Every entry is deactivated, and only the clone for my_levelSelected (1-based) is
        // activated.
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].SetActive(false);
            if (StaticVariables.my_levelSelected == i + 1)
            {
                NewLevel = Instantiate(Levels[i]);
                NewLevel.SetActive(true);


            }
        }
    }

    public void LevelWin()
    {
        Is_GameStart = false;

        ShipController.shallowWater = true;
        StaticVariables.sv_levelComplete = true;
        // The completion flag was set just above, so this passes unless the level already failed;
        // the flag is then cleared again.
        if (StaticVariables.sv_levelComplete && !StaticVariables.sv_levelFailed)
        {
            StaticVariables.sv_levelComplete = false;
            Controls_UI.SetActive(false);
            TaskDisplay_UI.SetActive(false);
            LEVELSCORE = 1000;
            BONUSSCORE = 500;
            // Adds 1500 to the saved total, so 3000 becomes 4500; the current TOTALSCORE is only
            // the fallback when nothing is saved.
            TOTALSCORE = PlayerPrefs.GetInt("SHIPSIMULATOR", TOTALSCORE);
            TOTALSCORE = LEVELSCORE + BONUSSCORE + TOTALSCORE;
            SaveScore();
			MyReward = 1000;
			PlayerPrefs.SetInt ("CoinsHave", PlayerPrefs.GetInt("CoinsHave") + MyReward);
            LevelComplete_UI.SetActive(true);
			AddCash();
			LevelFailCount = 0;
		    // Unlocks one more level only when the finished level is at or above the saved
		    // unlocked level and that is below 20. Finishing level 5 with 5 unlocked saves 6;
		    // replaying level 3 saves nothing.
		    if (StaticVariables.my_levelSelected >= PlayerPrefs.GetInt (StaticVariables.prefs_Lvls) && PlayerPrefs.GetInt (StaticVariables.prefs_Lvls) < 20) {
				int SavedLevel = PlayerPrefs.GetInt (StaticVariables.prefs_Lvls) + 1;
				PlayerPrefs.SetInt (StaticVariables.prefs_Lvls, SavedLevel);
			} 
            Play_BGS.Stop();
            LC_BGS.Play();
            iTween.AudioTo(LC_BGS.gameObject, iTween.Hash("audiosource", LC_BGS, "volume", 0.75f, "time", 3f));
			if(AdsManager.Instance){
				AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay,0);
				AdsManager.Instance.ShowRateDialog(PresentLevel);
				AdsManager.Instance.ShowShareDialog(PresentLevel);

			}

			if(PlayGameServicesHandler.Instance){
				PlayGameServicesHandler.Instance.PushScoreToLeaderBoard( TOTALSCORE, null );
			}
		
            Debug.Log("levelcomp");

        }
    }

	void AddCash()
	{
		if (LevelCompletePage.Instance && LevelCompletePage.Instance.Cash_Avail) {
			LevelCompletePage.Instance.Cash_Avail.text = "" + StoreManager.GetCash ();
		}
	}


	public void RemoveRateUs()
    {
        Ratepopup.SetActive(false);
       

    }

    public void LevelFail()
    {
        Is_GameStart = false;

        ShipController.shallowWater = true;
        StaticVariables.sv_levelFailed = true;
        // Skipped if the level was already won or the fail screen is up. The watch-video page
        // comes first; the fail screen itself comes from ShowLevelFailPage.
        if (!StaticVariables.sv_levelComplete && StaticVariables.sv_levelFailed && !LevelFail_UI.activeInHierarchy)
        {
            Controls_UI.SetActive(false);
            TaskDisplay_UI.SetActive(false);
            Play_BGS.Stop();
            LF_BGS.Play();
            iTween.AudioTo(LF_BGS.gameObject, iTween.Hash("audiosource", LF_BGS, "volume", 0.75f, "time", 3f));
           	WatchVideoPage.SetActive(true);
        }
    }

    public void ShowLevelFailPage()
    {
		if(Helppage.Instance){
			Helppage.Instance.CloseHelpPage ();
		}
		LevelFailCount++;
        LevelFail_UI.SetActive(true);
		if (LevelFailCount ==3) {
			LevelFailCount = 0;
		}
		if (AdsManager.Instance) {
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay,0);
		}
    }
    /// <summary>
    /// Restores play after a fail. It clears the fail flags, re-enables controls and the camera
    /// follow, and returns the ship to its spawn pose in gear 2, which GearSet treats as zero
    /// throttle. It needs CraneCameraControl.obj, GearSystem.Instance and TimeManager.Instance
    /// already set.
    /// </summary>
    public void ResetShip()
    {

        Is_GameStart = true;
        ShipController.shallowWater = false;
        StaticVariables.sv_levelFailed = false;
        Time.timeScale = 1;
        StaticVariables.sv_levelComplete = false;
        Is_DriveStart = true;
        Controls_UI.SetActive(true);
        TaskDisplay_UI.SetActive(true);
        WatchVideoPage.SetActive(false);
        CraneCameraControl.obj.islevelFial = false;
        my_playerShip = null;
        my_playerShip = watchvideo.Ship;
        my_playerShip.transform.position = watchvideo.ShipPosi;
        my_playerShip.transform.rotation = watchvideo.ShipRot;
        GearSystem.Instance.gearSlider.value = 2;
        MyCarGui_Come();

        // Reuses the ship's ShipController if present; otherwise it adds one.
        if (my_playerShip.GetComponent<ShipController>())
        {
            my_playerShip.GetComponent<ShipController>().enabled = true;
        }
        else
        {
            my_playerShip.AddComponent<ShipController>();
        }
        Debug.Log("AI_Ship:=" + AI_Ship);
        if (AI_Ship != null)
        {
            if(AI_Ship.GetComponent<Rigidbody>()){
            AI_Ship.GetComponent<Rigidbody>().isKinematic = false;
            }
        } 
        
        // When the clock is at 0:01 or less, the timer is set to 30 seconds.
        if ((TimeManager.Instance.displayMinutes <= 0 )&&( TimeManager.Instance.displaySeconds <= 1))
        {
            TimeManager.timerfalse = false;
            TimeManager.guiTime = 30;
        }

        Play_BGS.Play();
        LF_BGS.Stop();
        iTween.AudioTo(Play_BGS.gameObject, iTween.Hash("audiosource", Play_BGS, "volume", 0.75f, "time", 3f));

        //Camera Reset
        Cam.SetActive(false);
        Invoke("Setcamagain",0.1f);

    }
    void Setcamagain()
    {
        Cam.SetActive(true);
    }

    public void CheckDriver()
    {

        // View 2 shows the pilot; any other view hides it.
        if (CameraFollow.camviewvalue == 2)
        {
            CharsDisplay.Instance.PilotPresence();
        }
        else {
            CharsDisplay.Instance.PilotAbsent();
        }


    }


    public void PauseCome()
    {
        // Pausing only swaps panels; it changes neither Time.timeScale nor Is_GameStart, which
        // PauseGo sets true.
        Controls_UI.SetActive(false);
        Pause_UI.SetActive(true);
    }

    public void PauseGo()
    {
        Controls_UI.SetActive(true);
        Pause_UI.SetActive(false);
        Is_GameStart = true;
    }
    public void MyCarGui_Come()
    {
        TimeManager.Instance.ResetTimer();
        Is_GameStart = true;
        Is_DriveStart = true;
        for (int i = 0; i < mySteer_Slider.Length; i++)
        {
            mySteer_Slider[i].SetActive(true);
        }
    }
    public void MyCarGui_Go()
    {
        for (int i = 0; i < mySteer_Slider.Length; i++)
        {
            mySteer_Slider[i].SetActive(false);
        }
    }

  public void SetRingsAsGoal()
    {
        // Levels 1–10 also set PickUpPoints; levels 11–20 leave its previous static value.
        // Unlisted level numbers get a goal of 5.
        switch (PresentLevel)
        {
            case 1: targetRing = 2;PickUpPoints = 1; break; 
            case 2: targetRing = 3;PickUpPoints = 1; break;
            case 3: targetRing = 7;PickUpPoints = 2; break;
            case 4: targetRing = 12;PickUpPoints = 2; break;
            case 5: targetRing = 10;PickUpPoints = 2; break;
            case 6: targetRing = 15;PickUpPoints = 3; break;
            case 7: targetRing = 13;PickUpPoints = 3; break;
            case 8: targetRing = 25;PickUpPoints = 3; break;
            case 9: targetRing = 20;PickUpPoints = 3; break;
            case 10: targetRing = 28;PickUpPoints = 3; break;
            case 11: targetRing = 10; break;
            case 12: targetRing = 10; break;
            case 13: targetRing =9; break;
            case 14: targetRing = 10; break;
            case 15: targetRing = 10; break;
            case 16: targetRing = 10; break;
            case 17: targetRing = 10; break;
            case 18: targetRing = 10; break;
            case 19: targetRing = 10; break;
            case 20: targetRing = 20; break;
            default: targetRing = 5;break;
        }
        TaskTest.text = "TASK:Collect "+ targetRing + " Stars";
    }

    public void CheckLevelComplete()
    {
        // Called once per star: with a goal of 3, the third call shows "3/3" and sets
        // AllStarsCollected, but it does not end the level itself.
        PlayerPrefs.SetInt("CollectedRings",PlayerPrefs.GetInt("CollectedRings")+1);
		TargetText.text = "" + PlayerPrefs.GetInt ("CollectedRings") + "/" + targetRing;
        if (PlayerPrefs.GetInt("CollectedRings") >= targetRing)
        {
            AllStarsCollected = true;
        }
    }

    public void TestLevelFunction()
    {
        StaticVariables.my_levelSelected = 2;
        StaticVariables.my_shipSelected = 1;
        PresentLevel = 1;
    }

	public void lvlstartvideo ()
	{
		AdsManager.Instance.ShowRewardedVideo(RewardType.WatchToResume);
	}

}
