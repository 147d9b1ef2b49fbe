/*
 * Runs xUnit tests against the menu scene. Each test builds the scene, loads and steps the engine
 * once, then checks the daily bonus, the sound button, the unlock popup or the skybox through UI
 * text, sprite names and state. Shared state lives in PlayerPrefs and static variables, so a test
 * writes any keys it needs before calling StartMenu.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static void StartMenu()
    {
        Engine.Load();
        Engine.Step();
    }

    /// <summary>
    /// Stores a claim time the given number of hours in the past under DailyCoins: 1 hour means the
    /// last claim is recent, 25 hours means more than a day has passed.
    /// </summary>
    static void ClaimedAgo(double hours) => PlayerPrefs.SetString("DailyCoins", (DateTime.Now - TimeSpan.FromHours(hours)).ToString());

    [Fact]
    public void DailyBonusPaysOnceADayUpToDayFifteenAndCloses()
    {
        Scenes.MenuScene();
        PlayerPrefsX.SetIntArray(StaticVariables.DailyBonusData, new[] { 1, 1, 1, 0 });
        PlayerPrefs.SetInt("DayKey", 1);
        StartMenu();
        var bonus = DailyBonus.Instance;
        Assert.Equal("Day1", bonus.GiftBox[0].GetComponentInChildren<Text>().text);
        Assert.Equal("Day15", bonus.GiftBox[14].GetComponentInChildren<Text>().text);
        Assert.Equal(new[] { "Unlock", "Unlock", "Lock", "Unlock" }, Array.ConvertAll(bonus.GiftBox[..4], b => b.GetComponent<Image>().sprite.name));
        var coins = MenuManager.Instance.CoinsText;
        // Each tuple holds hours since the last claim (-1 leaves the stored time alone), the
        // DayKey to set (only values above 1 are written) and the expected coin text. A claim 1
        // hour ago leaves 1000, a claim 25 hours ago on day 1 gives 2000, and the same on day 15
        // stays at 2000.
        foreach (var (ago, day, cash) in new[] { (-1.0, 0, 1000), (1.0, 1, 1000), (25.0, 1, 2000), (25.0, 15, 2000) })
        {
            if (ago >= 0) ClaimedAgo(ago);
            if (day > 1) PlayerPrefs.SetInt("DayKey", day);
            bonus.ClaimTheBonus();
            Assert.Equal("" + cash, coins.text);
        }
        Assert.True(bonus.gameObject.activeSelf);
        // After three seconds the bonus panel is expected to have closed itself.
        Engine.Run(3);
        Assert.False(bonus.gameObject.activeSelf);
    }

    [Fact]
    public void OnlyTheSoundButtonFlipsTheSound()
    {
        Scenes.MenuScene();
        StartMenu();
        bool off = StaticVariables.sv_soundOff;
        var image = GameObject.Find("AudioEffect").GetComponent<Image>();
        // The click named Other must keep the flip from the first click, and the third click
        // restores the starting state.
        foreach (var (click, flipped) in new[] { ("SoundButton", true), ("Other", true), ("SoundButton", false) })
        {
            ClickEventManager.CheckGUIClick(click);
            // If flipped is true the flag must be the negation of its starting value; otherwise it
            // must equal that value.
            Assert.Equal(off != flipped, StaticVariables.sv_soundOff);
            Assert.Equal(StaticVariables.sv_soundOff ? 0 : 1, AudioListener.volume);
            Assert.Equal(StaticVariables.sv_soundOff ? "SoundOff" : "SoundOn", image.sprite.name);
        }
    }

    [Fact]
    public void UnlockPopupAlternatesItsOfferAndHides()
    {
        Scenes.MenuScene();
        StartMenu();
        var popup = UnlcokAllLevelsAndShips.Instance;
        Assert.False(popup.gameObject.activeSelf);
        foreach (var title in new[] { "Unlock All Levels", "Unlock All Ships", "Unlock All Levels" })
        {
            popup.ShowUnlockPopup();
            Assert.True(popup.gameObject.activeSelf);
            Assert.Equal(title, popup.Tittle.text);
        }
        popup.HideUnlockPopup();
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void SkyCyclesThemesFiveSecondsApartAndAStarSpins()
    {
        Scenes.MenuScene();
        StartMenu();
        var sky = GameObject.Find("MenuCamera").GetComponent<Skybox>();
        // After Theme3 the sequence returns to Theme1, not Theme0.
        foreach (var theme in new[] { "Theme0", "Theme1", "Theme2", "Theme3", "Theme1" })
        {
            Assert.Equal(theme, sky.material.name);
            Engine.Run(5);
        }
        var star = GameObject.Find("Star").transform;
        float z = star.eulerAngles.z;
        Engine.Step();
        // One step turns the star by -1 degree about z, and Mathf.Repeat wraps the expected value,
        // so z=0 gives 359. The check uses 2 decimal places.
        Assert.Equal(Mathf.Repeat(z - 1, 360), star.eulerAngles.z, 2);
    }
}
