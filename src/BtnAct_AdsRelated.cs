/*
 * Keeps a static reference to the last instance to wake and exposes public hooks for sharing,
 * store, social and score actions; the hooks with bodies only print a log message, and the rest do
 * nothing.
 */
using UnityEngine;
public class BtnAct_AdsRelated : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it stays null until an instance has woken.
    /// </summary>
    public static BtnAct_AdsRelated myScript;
    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void Authenticate()
    {
    }

    public void Call_Share()
    {
        print("Share Here");
    }
    public void Call_MoreGames()
    {
        print("MG Here");
    }
    public void Call_Like()
    {
        print("Like Here");
    }
    public void Call_FbShare()
    {
        print("Fb Share Here");
    }
    public void Call_FactShare()
    {
        print("Fb Share Here");
    }
    public void Call_Feedback()
    {
        print("Feed Back Here");
    }
    public void Call_Ach()
    {
    }
    public void Call_Lb()
    {
    }
    public void Puchase_Check(int Count)
    {
    }

    public void Call_FBWithOutId()
    {
    }
    public void Call_Promo()
    {
    }
    public void ShareDone()
    {
    }
}
