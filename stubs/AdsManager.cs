// Stand-in for the ad service: nothing is shown, what would be shown is logged. There is no ad
// network, so a rewarded video counts as watched and its reward is handed on.
using UnityEngine;

public enum ReachedPage { InGame, LevelComplete, LevelFail }

public enum RewardType { WatchToResume }

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    public float levelCompleteAdDelay;
    public float levelFailAdDelay;

    void Awake()
    {
        Instance = this;
    }

    public void SetStatus(ReachedPage page, int level) => Debug.Log("Ads: " + page + " level " + level);

    public void SetStatusWithDelay(ReachedPage page, float delay, int level) => Debug.Log("Ads: " + page + " after " + delay + " s");

    public void ShowRateDialog(int level) => Debug.Log("Ads: rate dialog, level " + level);

    public void ShowShareDialog(int level) => Debug.Log("Ads: share dialog, level " + level);

    public void ShowRewardedVideo(RewardType reward)
    {
        Debug.Log("Ads: rewarded video " + reward + " watched");
        if (reward == RewardType.WatchToResume) GameManager.Instance.ResetShip();
    }
}
