using UnityEngine;

/// <summary>
/// The level's countdown: while the game runs, guiTime counts down, and at 0 the level fails.
/// </summary>
public class TimeManager : MonoBehaviour
{
    public static TimeManager Instance;
    public static float guiTime;
    public static bool timerfalse;
    public float levelTime = 120f;
    public int displayMinutes;
    public int displaySeconds;

    void Awake()
    {
        Instance = this;
        ResetTimer();
    }

    void Update()
    {
        if (GameManager.Is_GameStart && !timerfalse)
        {
            guiTime -= Time.deltaTime;
            if (guiTime <= 0)
            {
                guiTime = 0;
                timerfalse = true;
                StaticVariables.sv_levelFailed = true;
            }
        }
        int seconds = guiTime > 0 ? (int)guiTime : 0;
        displayMinutes = seconds / 60;
        displaySeconds = seconds % 60;
    }

    public void ResetTimer()
    {
        guiTime = levelTime;
        timerfalse = false;
    }
}
