/*
 * Reacts to the player ship's trigger contacts and runs a timed door sequence that lets passengers
 * get off and board. An AI_SHIP contact before completion marks the level failed; a DROP contact
 * starts the drop sequence; a Ring contact collects the ring, saves the ship's pose and asks
 * GameManager to check for completion. DoorOpen reads the static ClimbUP and DropDown flags to
 * choose whether passengers get off or board. A drop re-invokes DoorOpen to board the next
 * passenger. DoorClose, then Move_ship, either hands control back or holds the ship still once the
 * level is complete. Start resets the static flags, which other classes also read.
 */
using UnityEngine;

public class ShipResponse : MonoBehaviour {

	#region singleton
	
	/// <summary>
	/// Set in Start to the latest instance; other scripts reach the door calls through it.
	/// </summary>
	public static ShipResponse Instance;	
	#endregion

	#region public variables
    public static bool ClimbUP;
    public static bool DropDown;
    public static bool Is_LevelComp;
    public static bool Is_LevelFail; 
    GameObject Door;
    public GameObject DoorSetup;
    public GameObject DoorScale;
    GameObject Bobble;
    #endregion

	#region private variables
    bool CarFront;
    bool CarBack; 
    AudioSource Star_BGS;
    AudioSource Door_BGS;
    AudioSource Park_BGS;
    /// <summary>
    /// Passed to PassengersInOut; it goes up by one per drop, so after the first drop (index 0)
    /// boarding uses index 1.
    /// </summary>
    int PassengersIndex = 0;

    #endregion

    #region builtin methods
    void Start()
    {
        Instance = this;
        ClimbUP = false;
        DropDown = false;
        Is_LevelComp = false;
        Is_LevelFail = false;
        // GameObject.Find looks objects up by name; if any is missing at Start, these lines throw
        // NullReferenceException.
        Bobble = GameObject.Find("Bobble").gameObject;
        Star_BGS = GameObject.Find("Star_BGS").GetComponent<AudioSource>();
        Door_BGS = GameObject.Find("Door_BGS").GetComponent<AudioSource>();
        Park_BGS = GameObject.Find("Park_BGS").GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider Cold)
    {
        Debug.Log(Is_LevelComp);
        // The completion check means hitting an AI ship after the win no longer counts as a
        // failure.
        if (Cold.gameObject.tag == "AI_SHIP" && !Is_LevelComp)
        {
             Debug.Log("LevelFailed" + Cold.gameObject.name);
            Is_LevelFail = true;
            StaticVariables.sv_levelFailed = true;
        }
        if (Cold.gameObject.tag == "PICKUP")
        {
            Debug.Log("PICKUP");
        }

        if (Cold.gameObject.tag == "DROP")
        {
            Debug.Log("drop");
            DropDown = true;
            CameViewManager.Instance.DoorOpenCam();
            // The short delay lets the camera switch before the door starts moving.
            Invoke("DoorOpen", 0.2f);

        }

        if (Cold.gameObject.tag == "Ring")
        {
            // Retagging stops further contacts with this ring from counting again while it
            // animates for the 2 seconds before it is destroyed.
            Cold.gameObject.tag = "Star";
            watchvideo.ShipPosi =  this.gameObject.transform.position;
			watchvideo.ShipRot =  this.gameObject.transform.rotation;
            GameManager.Instance.CheckLevelComplete();
            iTween.ScaleTo(Cold.gameObject, iTween.Hash("x", 5, "y", 5, "time", 0.3f, "delay", 0.2f, "islocal", true, "easeType", iTween.EaseType.linear));
            iTween.MoveTo(Cold.gameObject, iTween.Hash("y", 30, "time", 2.5f, "delay", 0.3f, "islocal", true, "easeType", iTween.EaseType.linear));
            Destroy(Cold.gameObject, 2);
            Star_BGS.Play();
            // The effect prefab is loaded from Resources by name and removed after half a second.
            GameObject GO = Instantiate(Resources.Load("Yellow_Stars")) as GameObject;
            Destroy(GO, 0.5f);
            GO.transform.position = Cold.transform.position;
        }
    }

    public void RemoveStars()
    {
    }
    void OnTriggerExit(Collider Cold)
    {
    }
    #endregion

    #region public methods
    /// <summary>
    /// ClimbUP is checked first, so when both flags are set, boarding wins. A drop lowers the
    /// current passenger, advances the index, sets ClimbUP and re-invokes this method 2 seconds
    /// later to board.
    /// </summary>
    public void DoorOpen()
    {
        ShipController.shallowWater = true;
        iTween.ScaleTo(DoorSetup.gameObject, iTween.Hash("y", 0.76f, "time", 0f, "delay", 0f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.RotateTo(DoorScale.gameObject, iTween.Hash("x", 0, "y", 90, "z", -90, "time", 0.75f, "delay", 0f, "islocal", true, "easeType", iTween.EaseType.linear));
        if (ClimbUP)
        {
            Invoke("InvisibleChar", 5f);
            PassengersInOut.Instance.GoIntoShip(PassengersIndex);
            ClimbUP = false;
        }
        else if (DropDown)
        {
            PassengersInOut.Instance.BackFromShip(PassengersIndex);
            PassengersIndex++;
            print("DROP DOWN >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + PassengersIndex);
            ClimbUP = true;
            Invoke("DoorOpen", 2);
            DropDown = false;
        }
        CameraFollow.camviewvalue = 4;
        // Cancelling first restarts the timers on each call, so the door closes 8 seconds after
        // the last opening, not the first.
        CancelInvoke("DoorClose");
        Invoke("DoorClose", 8);
        CancelInvoke("DoorSound");
        Invoke("DoorSound", 1);
    }

    void InvisibleChar()
    {
        // With one drop done, PassengersIndex is 1, so this passes 0.
        PassengersInOut.Instance.MensAbsent(PassengersIndex - 1);
    }
    public void DoorSound()
    {
        Door_BGS.Play();
        iTween.AudioTo(Door_BGS.gameObject, iTween.Hash("audiosource", Door_BGS, "volume", 0.75f, "time", 1f));
    }
    public void DoorClose()
    {
        iTween.RotateTo(DoorScale.gameObject, iTween.Hash("z", -1, "time", 0.75f, "delay", 0f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(DoorSetup.gameObject, iTween.Hash("x", -1.37f, "y", 1.52f, "z", -11.96f, "time", 0.7f, "delay", 1f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.ScaleTo(DoorSetup.gameObject, iTween.Hash("y", 0f, "time", 0.7f, "delay", 1.5f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(DoorScale.gameObject, iTween.Hash("x", -1.36f, "y", 0.74f, "z", -12f, "time", 0.7f, "delay", 1f, "islocal", true, "easeType", iTween.EaseType.linear));
        // Physics and bobbing resume, then Move_ship decides 0.8 seconds later whether the ship
        // may sail.
        this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        Bobble.GetComponent<ShipBobble>().enabled = true;
        Invoke("Move_ship", 0.8f);
    }

    public void Move_ship()
    {
        // Once the level is complete, the ship is made kinematic and held in place instead of
        // being handed back to the player.
        if (Is_LevelComp)
        {
            ShipController.shallowWater = true;
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }
        else
        {
            ShipController.shallowWater = false;
            CameViewManager.Instance.DoorCloseCam();
            GameManager.Instance.MyCarGui_Come();
            // skipHelp cuts off only the accelerator help; the camera and car GUI calls above
            // still run.
            if (StaticVariables.skipHelp)
                return;
            Helppage.Instance.ShowHelpForAccelarator();
        }
		
	}

    public void Call_LevelWin()
    {
        // Set before LevelWin, so later AI_SHIP contacts are ignored and Move_ship keeps the ship
        // still.
        Is_LevelComp = true;
        GameManager.Instance.LevelWin();
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
	}
     public void Call_PassengersToClimb()
    {
        ClimbUP = true;
        CameViewManager.Instance.DoorOpenCam();
        iTween.MoveTo(DoorSetup.gameObject, iTween.Hash("x", -1.56, "y", 1.52f, "z", -14.75f, "time", 0.7f, "delay", 0f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(DoorScale.gameObject, iTween.Hash("x", -1.36f, "y", 0.74f, "z", -14.71f, "time", 0.7f, "delay", 0f, "islocal", true, "easeType", iTween.EaseType.linear));
        Invoke("DoorOpen", 1f);
    } 
     /// <summary>
     /// Trace: at 1 s DoorOpen drops a passenger, at 3 s it reopens to board, at 5 s the level is
     /// won, at 11 s the door closes, and at 11.8 s Move_ship sees Is_LevelComp.
     /// </summary>
     public void Call_PassengersToDrop()
     {
         Park_BGS.Play();
         DropDown = true;
         CameViewManager.Instance.DoorOpenCam();
         print("There are coming Down........");
         // A zero time with a 0.5 s delay makes the door jump to its open height after half a
         // second.
         iTween.ScaleTo(DoorSetup.gameObject, iTween.Hash("y", 0.76f, "time", 0f, "delay", 0.5f, "islocal", true, "easeType", iTween.EaseType.linear));
         iTween.MoveTo(DoorSetup.gameObject, iTween.Hash("x", -1.68f, "y", 1.55f, "z", -14.75f, "time", 0.7f, "delay", 0f, "islocal", true, "easeType", iTween.EaseType.linear));
         iTween.MoveTo(DoorScale.gameObject, iTween.Hash("x", -1.36f, "y", 0.74f, "z", -14.71f, "time", 0.7f, "delay", 0f, "islocal", true, "easeType", iTween.EaseType.linear));
         Invoke("DoorOpen", 1f);
         Invoke("Call_LevelWin",5f);
     }
    #endregion
}
