using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine stand-in is static, so these run one at a time, each on a fresh scene.</summary>
public class LevelTests
{
    static GameManager StartLevel(int level, int ship)
    {
        Scenes.LevelScene();
        StaticVariables.my_levelSelected = level;
        StaticVariables.my_shipSelected = ship;
        Engine.Load();
        Engine.Step();
        return GameManager.Instance;
    }

    [Fact]
    public void LevelStartShowsTheChosenLevelShipAndGoal()
    {
        var gm = StartLevel(3, 2);
        var ship = GameObject.FindGameObjectWithTag("Vehicle");
        Assert.Equal("Ship2(Clone)", ship.name);
        Assert.Equal(Scenes.Spawn.ToString(), ship.transform.position.ToString());
        Assert.Equal("Level3(Clone)", GameObject.FindGameObjectWithTag("Ring").transform.parent.name);
        Assert.Equal(Scenes.RingCount, GameObject.FindGameObjectsWithTag("Ring").Length);
        Assert.Equal("TASK:Collect 7 Stars", gm.TaskTest.text);
        Assert.Equal("0/7", gm.TargetText.text);
    }

    static GameObject Ship => GameObject.FindGameObjectWithTag("Vehicle");
    static void Gear(float value) => GearSystem.Instance.gearSlider.value = value;

    /// <summary>Runs the scene and returns what it logged meanwhile.</summary>
    static string Run(float seconds)
    {
        var log = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(log);
        try { Engine.Run(seconds); } finally { Console.SetOut(stdout); }
        return log.ToString();
    }

    [Fact]
    public void WinSavesScoreCoinsAndUnlockAndKeepsTheShipStill()
    {
        var gm = StartLevel(1, 1);
        PlayerPrefs.SetInt(StaticVariables.prefs_Lvls, 1);
        Gear(0);
        ShipResponse.Instance.Call_PassengersToDrop();
        Run(4.9f);
        Assert.False(gm.LevelComplete_UI.activeSelf);
        string log = Run(0.2f);
        Assert.True(gm.LevelComplete_UI.activeSelf);
        Assert.Equal(1500, PlayerPrefs.GetInt("SHIPSIMULATOR"));
        Assert.Equal(1000, StoreManager.GetCash());
        Assert.Equal("1000", LevelCompletePage.Instance.Cash_Avail.text);
        Assert.Equal(2, PlayerPrefs.GetInt(StaticVariables.prefs_Lvls));
        Assert.Contains("Leaderboard: score 1500", log);
        Vector3 at = Ship.transform.position;
        Run(8);
        Assert.Equal(at.ToString(), Ship.transform.position.ToString());
        Assert.False(gm.Controls_UI.activeSelf);
        Assert.False(GameManager.Is_GameStart);
        GameObject.FindGameObjectWithTag("AI_SHIP").transform.position = Ship.transform.position;
        Run(0.5f);
        Assert.False(gm.WatchVideoPage.activeSelf);
        Assert.False(StaticVariables.sv_levelFailed);
    }

    [Fact]
    public void WinAddsToTheSavedScoreAndUnlocksOnlyFromTheTopLevel()
    {
        foreach (var (level, unlocked, next) in new[] { (3, 5, 5), (5, 5, 6), (20, 20, 20) })
        {
            var gm = StartLevel(level, 1);
            PlayerPrefs.SetInt("SHIPSIMULATOR", 3000);
            PlayerPrefs.SetInt(StaticVariables.prefs_Lvls, unlocked);
            gm.LevelWin();
            Assert.Equal(next, PlayerPrefs.GetInt(StaticVariables.prefs_Lvls));
            Assert.Equal(4500, PlayerPrefs.GetInt("SHIPSIMULATOR"));
        }
    }

    [Fact]
    public void ResumeAfterTheVideoPutsTheShipBackAndDrivesAgain()
    {
        var gm = StartLevel(1, 1);
        gm.MyCarGui_Come();
        Gear(0);
        Run(1);
        Assert.True(Ship.transform.position.z > Scenes.Spawn.z + 5);
        TimeManager.guiTime = 0.05f;
        Run(0.2f);
        Assert.True(TimeManager.timerfalse);
        Assert.True(gm.WatchVideoPage.activeSelf);
        Assert.False(Ship.GetComponent<ShipController>().enabled);
        gm.lvlstartvideo();
        Assert.Equal(Scenes.Spawn.ToString(), Ship.transform.position.ToString());
        Assert.Equal(Vector3.zero.ToString(), Ship.transform.eulerAngles.ToString());
        Assert.True(Ship.GetComponent<ShipController>().enabled);
        Assert.True(gm.Controls_UI.activeSelf);
        Assert.False(gm.WatchVideoPage.activeSelf);
        Assert.Equal(2, GearSystem.Instance.gearSlider.value);
        Assert.Equal(30, TimeManager.guiTime);
        Gear(0);
        Run(1);
        Assert.True(Ship.transform.position.z > Scenes.Spawn.z + 5);
        Assert.Equal(Scenes.Spawn.x, Ship.transform.position.x, 3);
    }
}
