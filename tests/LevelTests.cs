/*
 * Exercises a level of the ship game end to end. Each test builds a fresh level through
 * StartLevel, then drives it by setting gear values, object positions, touch and mouse state and
 * static values. It advances the scene with Run or Ahead and checks UI objects, PlayerPrefs
 * entries and static flags. Run captures console output so logged lines, such as the leaderboard
 * score, can be asserted. The loop-based tests reuse one flow across several inputs, and each pass
 * starts a new level.
 */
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
        // The chosen level and ship are set before Engine.Load and Engine.Step, the only calls
        // after them. That is why they decide which Level and Ship clones the first test finds.
        StaticVariables.my_levelSelected = level;
        StaticVariables.my_shipSelected = ship;
        // Statics outlive a scene, as in Unity: the ones a previous test's scene left go back to a first launch's.
        ShipController.shallowWater = FrontBorderCheck.Is_Front = BackBorderCheck.Is_Back = StaticVariables.skipHelp = false;
        Engine.Load();
        Engine.Step();
        return GameManager.Instance;
    }

    static GameObject Ship => GameObject.FindGameObjectWithTag("Vehicle");
    /// <summary>
    /// The tests use these slider values: 0 drives ahead fast, 1 drives ahead slowly, 2 stops, and
    /// 3 reverses and shows the back view.
    /// </summary>
    static void Gear(float value) => GearSystem.Instance.gearSlider.value = value;

    /// <summary>Runs the scene and returns what it logged meanwhile.</summary>
    static string Run(float seconds)
    {
        var log = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(log);
        // The finally restores the real console even if the run throws, so later tests and the
        // runner still print normally.
        try { Engine.Run(seconds); } finally { Console.SetOut(stdout); }
        return log.ToString();
    }

    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Rounds the z angle to whole degrees, so a door or gate at 269.9997 still compares as "270".
    /// </summary>
    static string Z(Transform t) => t.eulerAngles.z.ToString("0");

    /// <summary>How far the ship goes ahead in the given seconds.</summary>
    static float Ahead(float seconds)
    {
        // Only z is measured, so sideways drift is ignored and a negative result means the ship
        // went back.
        float z = Ship.transform.position.z;
        Run(seconds);
        return Ship.transform.position.z - z;
    }

    [Fact]
    public void LevelStartShowsTheChosenLevelShipAndGoal()
    {
        var gm = StartLevel(3, 2);
        Assert.Equal("Ship2(Clone)", Ship.name);
        // Positions are compared by their printed form, so values that differ only below the
        // printed precision still match.
        Assert.Equal(Scenes.Spawn.ToString(), Ship.transform.position.ToString());
        Assert.Equal("Level3(Clone)", GameObject.FindGameObjectWithTag("Ring").transform.parent.name);
        Assert.Equal(Scenes.RingCount, GameObject.FindGameObjectsWithTag("Ring").Length);
        Assert.Equal("TASK:Collect 7 Stars", gm.TaskTest.text);
        Assert.Equal("0/7", gm.TargetText.text);
    }

    [Fact]
    public void WinSavesScoreCoinsAndUnlockAndKeepsTheShipStill()
    {
        var gm = StartLevel(1, 1);
        PlayerPrefs.SetInt(StaticVariables.prefs_Lvls, 1);
        Gear(0);
        ShipResponse.Instance.Call_PassengersToDrop();
        // The win must land between 4.9 and 5.1 seconds after the passengers are dropped: it is
        // still hidden at 4.9 and shown 0.2 seconds later.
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
        // With gear 0 set before the win, the ship still has not moved after eight more seconds.
        Run(8);
        Assert.Equal(at.ToString(), Ship.transform.position.ToString());
        Assert.False(gm.Controls_UI.activeSelf);
        Assert.False(GameManager.Is_GameStart);
        // An AI ship touching the ship after the win must neither offer the video nor mark the
        // level as failed.
        GameObject.FindGameObjectWithTag("AI_SHIP").transform.position = Ship.transform.position;
        Run(0.5f);
        Assert.False(gm.WatchVideoPage.activeSelf);
        Assert.False(StaticVariables.sv_levelFailed);
    }

    [Fact]
    public void WinAddsToTheSavedScoreAndUnlocksOnlyFromTheTopLevel()
    {
        // Each tuple is (level played, levels unlocked, unlocked afterwards). Playing level 3 with
        // 5 unlocked keeps 5, level 5 with 5 unlocked gives 6, and level 20 with 20 unlocked stays
        // 20. The score goes from 3000 to 4500 in every case.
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
        // A timer of 0.05 seconds runs out within the next 0.2-second run, which opens the video
        // page and disables the ship controller.
        TimeManager.guiTime = 0.05f;
        Run(0.2f);
        Assert.True(TimeManager.timerfalse);
        Assert.True(gm.WatchVideoPage.activeSelf);
        Assert.False(Ship.GetComponent<ShipController>().enabled);
        // Resuming puts the ship back at the spawn point with zero rotation and resets the gear to
        // 2 and the timer to 30. The ship then has to drive straight ahead again, with x kept to
        // three decimals.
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

    [Fact]
    public void GearsDriveAheadFastSlowNotAtAllAndBackToTheBorder()
    {
        StartLevel(1, 1);
        Gear(0);
        Run(0.1f);
        float fast = Ahead(1);
        Gear(1);
        Run(0.1f);
        float slow = Ahead(1);
        Gear(2);
        Run(0.1f);
        Assert.True(fast > slow && slow > 0);
        Assert.Equal(0, Ahead(1));
        Assert.False(GearSystem.Instance.BackView.gameObject.activeSelf);
        Gear(3);
        Run(0.1f);
        // Reverse for one second must give a negative distance, and after three more seconds the
        // ship sits at the back border and no longer moves.
        Assert.True(Ahead(1) < 0);
        Assert.True(GearSystem.Instance.BackView.gameObject.activeSelf);
        Run(3);
        Assert.True(BackBorderCheck.Is_Back);
        Assert.Equal(0, Ahead(1));
        // Releasing the pointer on the gear box returns the slider to 2, the stop position.
        Find("GearBox").GetComponent<ResetValue>().OnPointerUp(new UnityEngine.EventSystems.PointerEventData());
        Assert.Equal(2, GearSystem.Instance.gearSlider.value);
    }

    [Fact]
    public void ARingCountsOnceAndIsGoneLaterAndTheGoalIsMarked()
    {
        var gm = StartLevel(1, 1);
        var ring = Find("Ring1");
        Ship.transform.position = ring.transform.position;
        // The first touch counts the ring and retags it "Star". Leaving and touching it again must
        // not count it a second time.
        Run(0.1f);
        Assert.Equal("1/2", gm.TargetText.text);
        Assert.Equal("Star", ring.tag);
        Ship.transform.position = Scenes.Spawn;
        Run(0.1f);
        Ship.transform.position = ring.transform.position;
        Run(0.1f);
        Assert.Equal("1/2", gm.TargetText.text);
        Assert.False(GameManager.AllStarsCollected);
        Run(2);
        // Assert.False on the object relies on Unity treating a destroyed object as false, so the
        // ring must be destroyed within two seconds.
        Assert.False(ring);
        Ship.transform.position = Find("Ring2").transform.position;
        Run(0.1f);
        Assert.Equal("2/2", gm.TargetText.text);
        Assert.True(GameManager.AllStarsCollected);
    }

    [Fact]
    public void DropStopOpensTheDoorSwapsPassengersAndDrivesOn()
    {
        // Both passes follow the same timeline. They differ only in whether the accelerator help
        // shows at the end.
        foreach (bool skipHelp in new[] { false, true })
        {
            var gm = StartLevel(1, 1);
            StaticVariables.skipHelp = skipHelp;
            var people = PassengersInOut.Instance;
            ShipResponse.Instance.Call_PassengersToClimb();
            Run(12);
            Assert.False(people.Chars[0].activeSelf);
            Assert.Equal(Ship.transform, people.Chars[0].transform.parent);
            Assert.True(GameManager.Is_GameStart);
            Helppage.Instance.CloseHelpPage();
            Ship.transform.position = Find("DropStop").transform.position;
            // One second at the drop stop gives shallow water, the door turned to 270, the main
            // camera replaced by the door camera, and the first passenger shown facing 90 degrees.
            Run(1);
            Assert.True(ShipController.shallowWater);
            Assert.Equal("270", Z(ShipResponse.Instance.DoorScale.transform));
            Assert.False(gm.Cam.activeInHierarchy);
            Assert.True(Find("DoorCamera"));
            Assert.True(people.Chars[0].activeSelf);
            Assert.Equal("90", people.Chars[0].transform.localEulerAngles.y.ToString("0"));
            Run(2);
            Assert.Equal(Ship.transform, people.Chars1[0].transform.parent);
            Run(7.5f);
            Assert.False(people.Chars1[0].activeSelf);
            Assert.False(people.Chars[0].activeSelf);
            // Setting the timer to 50 and running one second must leave it at 120, rounded to
            // whole units.
            TimeManager.guiTime = 50;
            Run(1);
            Assert.False(ShipController.shallowWater);
            Assert.True(gm.Cam.activeInHierarchy);
            Assert.Equal(120, TimeManager.guiTime, 0);
            Assert.Equal(!skipHelp, Helppage.Instance.AccelaratorHelp.activeInHierarchy);
        }
    }

    [Fact]
    public void TouchingAnAIShipOffersTheVideoAndCirclesTheCamera()
    {
        var gm = StartLevel(1, 1);
        ShipResponse.Instance.Move_ship();
        Run(3);
        var cam = gm.Cam.transform;
        // Placing the AI ship on the ship triggers the fail path: the video offer, the fail music
        // instead of the play music, and the crane camera's fail flag.
        GameObject.FindGameObjectWithTag("AI_SHIP").transform.position = Ship.transform.position;
        Run(0.1f);
        Assert.True(gm.WatchVideoPage.activeSelf);
        Assert.False(gm.Controls_UI.activeSelf);
        Assert.True(Find("LF_BGS").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("Play_BGS").GetComponent<AudioSource>().isPlaying);
        Assert.True(CraneCameraControl.obj.islevelFial);
        Vector3 before = cam.position;
        float far = Vector3.Distance(before, Ship.transform.position);
        Run(1);
        Assert.True(Vector3.Distance(before, cam.position) > 1);
        // Circling means the camera moves more than one unit while its distance to the ship stays
        // the same when rounded to one decimal place.
        Assert.Equal(far, Vector3.Distance(cam.position, Ship.transform.position), 1);
        gm.ShowLevelFailPage();
        Assert.True(gm.LevelFail_UI.activeSelf);
        Assert.False(Helppage.Instance.HelpPage.activeSelf);
    }

    [Fact]
    public void PauseShareRateAndTaskBoard()
    {
        var gm = StartLevel(1, 1);
        gm.PauseCome();
        Assert.True(gm.Pause_UI.activeSelf);
        Assert.False(gm.Controls_UI.activeSelf);
        gm.PauseGo();
        Assert.False(gm.Pause_UI.activeSelf);
        Assert.True(gm.Controls_UI.activeSelf && GameManager.Is_GameStart);
        gm.AsksharePopUp();
        Assert.True(gm.FBSharePopup.activeSelf);
        gm.HideFbShare();
        Assert.False(gm.FBSharePopup.activeSelf);
        gm.RemoveRateUs();
        Assert.False(gm.Ratepopup.activeSelf);
        var board = TaskDisplayer.Instance.Board.transform;
        // Successive ShowPanel calls move the board to 330, then 610, then 330. With the level
        // marked complete, the next call leaves it at 610.
        foreach (float y in new[] { 330f, 610f, 330f })
        {
            TaskDisplayer.Instance.ShowPanel();
            Run(0.6f);
            Assert.Equal(y, board.localPosition.y, 1);
        }
        StaticVariables.sv_levelComplete = true;
        TaskDisplayer.Instance.ShowPanel();
        Run(0.6f);
        Assert.Equal(610, board.localPosition.y, 1);
    }

    [Fact]
    public void ChaseCameraSettlesBehindAndTurnsOnlyOnASwipeInsideTheZone()
    {
        var gm = StartLevel(1, 1);
        var crane = CraneCameraControl.obj;
        Run(6);
        // The resting point is the spawn raised by the crane height and pulled back by its
        // distance. The camera must be within 0.1 of it after six seconds.
        Vector3 behind = Scenes.Spawn + new Vector3(0, crane.height, -crane.distance);
        Assert.True(Vector3.Distance(behind, gm.Cam.transform.position) < 0.1f);
        foreach (float x in new[] { 100f, 800f })
        {
            Input.mousePosition = new Vector3(x, 500, 0);
            Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = Input.mousePosition } };
            Run(0.02f);
            for (int i = 0; i < 10; i++)
            {
                // Ten moves of 20 pixels make a 200-pixel swipe. Only the swipe starting at x 800
                // (over 640) may turn the camera more than one unit from its resting point.
                Input.mousePosition += new Vector3(20, 0, 0);
                Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = Input.mousePosition } };
                Run(0.02f);
            }
            Input.touches = new Touch[0];
            Run(2);
            Assert.Equal(x > 640, Vector3.Distance(behind, gm.Cam.transform.position) > 1);
        }
    }

    [Fact]
    public void AQuickStillDoubleTapSwapsTheCamerasAndASlowOneDoesNot()
    {
        var gm = StartLevel(1, 1);
        var rotating = Find("CameraRig").GetComponent<SetRotateCam>().RotCam;
        // Each tap is held for 0.05 seconds. A 0.5-second gap between taps leaves the main camera
        // active, while a 0.2-second gap swaps to the rotating camera.
        foreach (float gap in new[] { 0.5f, 0.2f })
        {
            Run(1);
            for (int tap = 0; tap < 2; tap++)
            {
                Input.PressMouse();
                Run(0.05f);
                Input.ReleaseMouse();
                Run(tap == 0 ? gap : 0.05f);
            }
            Assert.Equal(gap < 0.35f, rotating.activeSelf);
            Assert.Equal(gap > 0.35f, gm.Cam.activeSelf);
        }
    }

    [Fact]
    public void CheckDriverShowsThePilotOnlyInThePilotsView()
    {
        var gm = StartLevel(1, 1);
        // The pilot must show for view 2 only, including after switching away to 4 and back again.
        foreach (int view in new[] { 2, 4, 2, 1 })
        {
            CameraFollow.camviewvalue = view;
            gm.CheckDriver();
            Assert.Equal(view == 2, CharsDisplay.Instance.Pilot.activeSelf);
        }
    }

    [Fact]
    public void WeatherBridgeBorderAndAICar()
    {
        foreach (int level in new[] { 1, 6, 9, 10 })
        {
            StartLevel(level, 1);
            Run(1.1f);
            // Rain appears only on level 6 and snow on levels 9 and up. The checks after the loop
            // run on level 10's scene.
            Assert.Equal(level == 6, Find("Rain") != null);
            Assert.Equal(level >= 9, Find("Snow") != null);
        }
        var gates = Find("Bridge").GetComponent<BridgeTriger>();
        Ship.transform.position = gates.transform.position;
        Run(0.5f);
        Assert.Equal("0", Z(gates.bridgeGate_1.transform));
        // The first gate is still at 0 after half a second. Both gates reach 270 by 20.7 seconds
        // after the ship arrives.
        Run(20.2f);
        Assert.Equal("270", Z(gates.bridgeGate_1.transform));
        Assert.Equal("270", Z(gates.bridgeGate_2.transform));
        // Six units before the front border already sets both the shallow-water flag and the front
        // flag. Returning to the spawn clears both.
        Ship.transform.position = Find("FrontBorder").transform.position - new Vector3(0, 0, 6);
        Run(0.1f);
        Assert.True(ShipController.shallowWater && FrontBorderCheck.Is_Front);
        Ship.transform.position = Scenes.Spawn;
        Run(0.1f);
        Assert.False(ShipController.shallowWater || FrontBorderCheck.Is_Front);
        var car = Find("AICar").transform;
        var ahead = car.position + new Vector3(20, 0, 0);
        // A ship 20 units ahead of the car along x stops the car. Once the ship moves away, the
        // car moves more than one unit within a second.
        Ship.transform.position = ahead;
        Run(0.1f);
        Vector3 stopped = car.position;
        Run(1);
        Assert.Equal(stopped.ToString(), car.position.ToString());
        Ship.transform.position = Scenes.Spawn;
        Run(1);
        Assert.True(car.position.x > stopped.x + 1);
        Ship.transform.position = car.position + new Vector3(20, 0, 0);
        // The car's parent stays active for 9.9 seconds with the ship ahead, and is switched off
        // before 10.3 seconds.
        Run(9.8f);
        Assert.True(car.parent.gameObject.activeSelf);
        Run(0.4f);
        Assert.False(car.parent.gameObject.activeSelf);
    }

    [Fact]
    public void GetSavedScoreSavesZeroWhenNoneIsSaved()
    {
        // Only a reset is done here, with no scene loaded. Reading the score with no saved entry
        // returns 0 and also writes the key.
        Engine.Reset();
        Assert.Equal(0, GameManager.GetSavedScore());
        Assert.True(PlayerPrefs.HasKey("SHIPSIMULATOR"));
    }
}
