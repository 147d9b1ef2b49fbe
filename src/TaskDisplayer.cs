/*
 * Slides Board along its local y axis with iTween between 330, on view, and 610, out of view.
 * ShowTarget plays a timed show then hide, and ShowPanel toggles on alternate calls, hiding the
 * board once the level is complete or failed.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskDisplayer : MonoBehaviour {

    public static TaskDisplayer Instance;
    public GameObject Board;
    public Text MyAdventure;
    private int count;
   
    private void Awake ()
    {
        Instance = this;
    }
    void Start () {
       
    }

    public void ShowTarget ()
    {
        iTween.MoveTo(Board, iTween.Hash("y", 330, "time", 0.5f, "delay", 7f, "islocal", true, "easeType", iTween.EaseType.linear));
        // Delay is 12s, so the board arrives at 7.5s, stays about 4.5s, then takes 1s to leave.
        iTween.MoveTo(Board, iTween.Hash("y", 610f, "time", 1f, "delay", 2f+5f+5f, "islocal", true, "easeType", iTween.EaseType.linear));

    }

    public void ShowPanel()
    {
        if (!StaticVariables.sv_levelComplete && !StaticVariables.sv_levelFailed)
        {
            // Calls alternate: count 1 shows the board, count 2 hides it and resets to 0.
            count = count + 1;
            if (count == 1)
            {
                iTween.MoveTo(Board, iTween.Hash("y", 330f, "time", 0.5f, "delay", 0f, "islocal", true, "easeType", iTween.EaseType.linear));
            }
            else if (count == 2)
            {
                iTween.MoveTo(Board, iTween.Hash("y", 610f, "time", 0.5f, "delay", 0f, "islocal", true, "easeType", iTween.EaseType.linear));
                count = 0;
            }
        }
        else { iTween.MoveTo(Board, iTween.Hash("y", 610, "time", 0.5f, "delay", 0f, "islocal", true, "easeType", iTween.EaseType.linear));
        }
    }
}
