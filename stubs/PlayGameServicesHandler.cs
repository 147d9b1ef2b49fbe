// Stand-in for the leaderboard sign-in service: no one signs in, the pushed score is logged.
using System;
using UnityEngine;

public class PlayGameServicesHandler : MonoBehaviour
{
    public static PlayGameServicesHandler Instance;

    void Awake()
    {
        Instance = this;
    }

    public void PushScoreToLeaderBoard(long score, Action<bool> callback)
    {
        Debug.Log("Leaderboard: score " + score);
        callback?.Invoke(true);
    }
}
