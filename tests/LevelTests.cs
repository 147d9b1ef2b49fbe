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
}
