using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs under "CoinsHave", the key that LevelWin adds to.
/// </summary>
public class StoreManager : MonoBehaviour
{
    public static void AddCash(int amount)
    {
        PlayerPrefs.SetInt("CoinsHave", GetCash() + amount);
    }

    public static int GetCash()
    {
        return PlayerPrefs.GetInt("CoinsHave");
    }
}
