/*
 * Turns the gear slider into ship throttle every LateUpdate. Start finds the ship, its
 * ShipController, the slider and the rear camera by tag or name, and hides the rear view. GearSet
 * writes throttle into the controller's input.y: gear 0 gives 0.6, gear 1 gives 0.3 and gear 2
 * gives 0. Gear 3 or higher shows the rear camera and window and sets the static
 * ShipController.mSpeed to -0.5, or to 0 while BackBorderCheck.Is_Back is true. Engine volume
 * fades to match each gear.
 */
using UnityEngine;

public class GearSystem : MonoBehaviour {

    public UnityEngine.UI.Slider gearSlider;
    public int gearValue;
    public ShipController inputDetected;
    public static int mi_gearValue;
    GameObject MyPlayer;
    AudioSource Accel_BGS;
    /// <summary>
    /// Assigned in Start, so it is null until then; GameManager.ResetShip reads it.
    /// </summary>
    public static GearSystem Instance;
    
    public Camera BackView;
    public GameObject BackWindow;
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        Instance = this;
        MyPlayer = GameObject.FindGameObjectWithTag("Vehicle").gameObject;
        gearSlider = GameObject.FindGameObjectWithTag("GearBox").gameObject.GetComponent<UnityEngine.UI.Slider>();
        inputDetected = GameObject.FindGameObjectWithTag("Vehicle").gameObject.GetComponent<ShipController>();
        Accel_BGS = GameObject.Find("Accel_BGS").GetComponent<AudioSource>();
        Accel_BGS.Play();
        iTween.AudioTo(Accel_BGS.gameObject, iTween.Hash("audiosource", Accel_BGS, "volume", 0.4f, "time", 1f));
        BackView= GameObject.Find("CameraBackView").GetComponent<Camera>();
        BackView.gameObject.SetActive(false);
        BackWindow.gameObject.SetActive(false);
        
    }
    // Update is called once per frame
    void LateUpdate()
    {
        GearValueCheck();
    }

    public void GearValueCheck()
    {
            // The slider value is truncated, so 2.7 counts as gear 2.
            gearValue = (int)gearSlider.value;
            GearSet(gearValue);
    }

   public  void GearSet(int gearValue)
    {

        mi_gearValue = gearValue;
        if (mi_gearValue==0 || (mi_gearValue==0 && !FrontBorderCheck.Is_Front && BackBorderCheck.Is_Back))
        {

            BackView.gameObject.SetActive(false);
            BackWindow.gameObject.SetActive(false);

            inputDetected.input =  new Vector2(inputDetected.input.x, 0.6f);
            iTween.AudioTo(Accel_BGS.gameObject, iTween.Hash("audiosource", Accel_BGS, "volume", 0.9f, "time", 1f));
        }

       if (mi_gearValue == 1||(mi_gearValue == 1 && !FrontBorderCheck.Is_Front && BackBorderCheck.Is_Back))
        {
            BackView.gameObject.SetActive(false);
            BackWindow.gameObject.SetActive(false);

            inputDetected.input =  new Vector2(inputDetected.input.x, 0.3f);
            iTween.AudioTo(Accel_BGS.gameObject, iTween.Hash("audiosource", Accel_BGS, "volume", 0.7f, "time", 1f));
        }

        if (mi_gearValue == 2)
        {
            BackView.gameObject.SetActive(false);
            BackWindow.gameObject.SetActive(false);

            inputDetected.input = new Vector2(inputDetected.input.x, 0f);
            iTween.AudioTo(Accel_BGS.gameObject, iTween.Hash("audiosource", Accel_BGS, "volume", 0.4f, "time", 1f));
        }
        // This branch does not write input.y; reverse is driven through mSpeed instead.
        if ((mi_gearValue >= 3) || (mi_gearValue >= 3 && FrontBorderCheck.Is_Front && !BackBorderCheck.Is_Back))
        {
            print("cam: " + CameraFollow.camviewvalue);
                BackView.gameObject.SetActive(true);
                BackWindow.gameObject.SetActive(true);

                if (BackBorderCheck.Is_Back)
                {
                    ShipController.mSpeed = 0;
                }

                else
                {
                    ShipController.mSpeed = -0.5f;
                    iTween.AudioTo(Accel_BGS.gameObject, iTween.Hash("audiosource", Accel_BGS, "volume", 0.4f, "time", 1f));
                }
        }
    }
}
