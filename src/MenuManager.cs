using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public static MenuManager Instance;
    public Text CoinsText;

    void Awake()
    {
        Instance = this;
    }

    public void adddcoins()
    {
        CoinsText.text = "" + StoreManager.GetCash();
    }
}
