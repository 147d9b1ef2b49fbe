using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays the host's part: builds the level scene, picks the level and ship as the menu does, starts
/// it, and then plays as a player would, printing what the screen shows as it changes.
/// Usage: dotnet run --project example -- [LEVEL] [SHIP]
/// </summary>
public static class Program
{
    static TextWriter screen;
    static string shown;

    public static void Main(string[] args)
    {
        // The game's own log is the console's, not the screen's.
        screen = Console.Out;
        Console.SetOut(TextWriter.Null);
        Scenes.LevelScene();
        StaticVariables.my_levelSelected = args.Length > 0 ? int.Parse(args[0]) : 1;
        StaticVariables.my_shipSelected = args.Length > 1 ? int.Parse(args[1]) : 1;
        // The menu offers only unlocked levels.
        PlayerPrefs.SetInt(StaticVariables.prefs_Lvls, StaticVariables.my_levelSelected);
        Engine.Load();
        Frames(0.1f);
        var gm = GameManager.Instance;

        screen.WriteLine("-- boarding the first passengers");
        ShipResponse.Instance.Call_PassengersToClimb();
        Frames(30, () => GameManager.Is_GameStart);
        screen.WriteLine("-- full ahead");
        GearSystem.Instance.gearSlider.value = 0;
        Frames(200, () => GameManager.AllStarsCollected || StaticVariables.sv_levelFailed);
        screen.WriteLine("-- neutral at the last stop, dropping the passengers");
        GearSystem.Instance.gearSlider.value = 2;
        ShipResponse.Instance.Call_PassengersToDrop();
        Frames(13);
        if (gm.LevelComplete_UI.activeSelf)
            screen.WriteLine("LEVEL COMPLETE  score " + PlayerPrefs.GetInt("SHIPSIMULATOR") + "  coins " +
                LevelCompletePage.Instance.Cash_Avail.text + "  unlocked level " + PlayerPrefs.GetInt(StaticVariables.prefs_Lvls));
        else
            screen.WriteLine("LEVEL FAILED");
    }

    /// <summary>Steps frames for the given seconds, or until done says so, printing each change.</summary>
    static void Frames(float seconds, Func<bool> done = null)
    {
        for (float end = Time.time + seconds; Time.time < end && (done == null || !done());)
        {
            Engine.Step();
            var gm = GameManager.Instance;
            var ship = gm.my_playerShip.transform;
            float door = ShipResponse.Instance ? ShipResponse.Instance.DoorScale.transform.localEulerAngles.z : 0;
            string now = gm.TaskTest.text + " | stars " + gm.TargetText.text + " | gear " + GearSystem.mi_gearValue +
                " | time " + TimeManager.Instance.displayMinutes + ":" + TimeManager.Instance.displaySeconds.ToString("00") +
                " | door " + (door > 225 && door < 315 ? "open" : "shut") + " | passengers " +
                Passengers(PassengersInOut.Instance.Chars, ship) + ", " + Passengers(PassengersInOut.Instance.Chars1, ship) + ", " +
                Passengers(PassengersInOut.Instance.Chars2, ship);
            if (now != shown) screen.WriteLine(Time.time.ToString("0.0").PadLeft(6) + "s  " + now);
            shown = now;
        }
    }

    /// <summary>A stop's passengers as the screen shows them: waiting ashore, walking in or out, aboard or gone.</summary>
    static string Passengers(GameObject[] group, Transform ship)
    {
        var first = group[0].transform;
        bool inward = Mathf.Abs(first.localEulerAngles.y - 270) < 1;
        string state = first.parent != ship ? "waiting" : group[0].activeSelf ? (inward ? "boarding" : "leaving") : inward ? "aboard" : "gone";
        return group.Length + " " + state;
    }
}
