using UnityEngine;

public class Helppage : MonoBehaviour
{
    public static Helppage Instance;
    public GameObject HelpPage;
    public GameObject AccelaratorHelp;

    void Awake()
    {
        Instance = this;
    }

    public void ShowHelpForAccelarator()
    {
        HelpPage.SetActive(true);
        AccelaratorHelp.SetActive(true);
    }

    public void CloseHelpPage()
    {
        HelpPage.SetActive(false);
    }
}
