// Stand-in for the PlayerPrefsX helper: int arrays kept in PlayerPrefs, as a comma-separated string.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    /// <summary>The int array saved under key; empty when none is saved.</summary>
    public static int[] GetIntArray(string key)
    {
        string s = PlayerPrefs.GetString(key);
        return s == "" ? new int[0] : s.Split(',').Select(int.Parse).ToArray();
    }

    public static void SetIntArray(string key, int[] values) => PlayerPrefs.SetString(key, string.Join(",", values));
}
