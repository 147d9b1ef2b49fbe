using UnityEngine;
using UnityEngine.UI;

public class LevelCompletePage : MonoBehaviour
{
    public static LevelCompletePage Instance;
    public Text Cash_Avail;

    void Awake()
    {
        Instance = this;
    }
}
