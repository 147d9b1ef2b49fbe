using UnityEngine;

public class CharsDisplay : MonoBehaviour
{
    public static CharsDisplay Instance;
    public GameObject Pilot;

    void Awake()
    {
        Instance = this;
    }

    public void PilotPresence()
    {
        Pilot.SetActive(true);
    }

    public void PilotAbsent()
    {
        Pilot.SetActive(false);
    }
}
