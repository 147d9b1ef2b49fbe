using System;
using UnityEngine;

/// <summary>
/// Plays the host's part: builds the level scene, picks the level and ship as the menu does, and
/// starts it. Usage: dotnet run --project example -- [LEVEL] [SHIP]
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.LevelScene();
        StaticVariables.my_levelSelected = args.Length > 0 ? int.Parse(args[0]) : 1;
        StaticVariables.my_shipSelected = args.Length > 1 ? int.Parse(args[1]) : 1;
        Engine.Load();
        Engine.Step();
        Console.WriteLine(GameManager.Instance.TaskTest.text + "  stars " + GameManager.Instance.TargetText.text);
    }
}
