using UnityEngine;

/// <summary>
/// Swaps the main camera for the door camera while the door is open.
/// </summary>
public class CameViewManager : MonoBehaviour
{
    public static CameViewManager Instance;
    public GameObject MainCam;
    public GameObject DoorCam;

    void Awake()
    {
        Instance = this;
    }

    public void DoorOpenCam()
    {
        DoorCam.SetActive(true);
        MainCam.SetActive(false);
    }

    public void DoorCloseCam()
    {
        MainCam.SetActive(true);
        DoorCam.SetActive(false);
    }
}
