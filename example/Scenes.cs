using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds in code what the game's Unity scenes would hold. Engine.Load then starts
/// the scene built.
/// </summary>
public static class Scenes
{
    /// <summary>Where GameManager spawns the ship; it faces +z.</summary>
    public static readonly Vector3 Spawn = new Vector3(631.5f, 124f, 151.6f);
    public const int LevelCount = 20, ShipCount = 3, RingCount = 30;
    public const float RingGap = 15f;

    static GameObject Obj(string name, GameObject parent = null, Vector3 at = default, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent) g.transform.parent = parent.transform;
        g.transform.localPosition = at;
        return g;
    }

    static GameObject Hidden(string name, GameObject parent = null)
    {
        var g = Obj(name, parent);
        g.SetActive(false);
        return g;
    }

    static Text Label(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

    static Collider Box(GameObject g, float x, float y, float z)
    {
        var c = g.AddComponent<Collider>();
        c.size = new Vector3(x, y, z);
        return c;
    }

    static Vector3 Ahead(float x, float y, float z) => Spawn + new Vector3(x, y, z);

    /// <summary>
    /// A level: rings every RingGap ahead of the spawn, the drop stop between the first two, a
    /// bridge, an AI ship and an AI car off the course, borders behind the spawn and at the end.
    /// </summary>
    static GameObject Level(int n)
    {
        var level = GameObject.Prefab("Level" + n);
        for (int k = 1; k <= RingCount; k++) Box(Obj("Ring" + k, level, Ahead(0, 0, RingGap * k), "Ring"), 6, 6, 1);
        Box(Obj("DropStop", level, Ahead(0, 0, RingGap * 1.5f), "DROP"), 10, 10, 2);
        var bridge = Obj("Bridge", level, Ahead(0, 0, RingGap * 3.5f));
        Box(bridge, 20, 10, 2);
        var gates = bridge.AddComponent<BridgeTriger>();
        gates.bridgeGate_1 = Obj("Gate1", bridge, new Vector3(-5, 5, 0));
        gates.bridgeGate_2 = Obj("Gate2", bridge, new Vector3(5, 5, 0));
        var aiShip = Obj("AIShip", level, Ahead(30, 0, 60), "AI_SHIP");
        Box(aiShip, 4, 4, 10);
        aiShip.AddComponent<Rigidbody>();
        Box(Obj("BackBorder", level, Ahead(0, 0, -10), "Border"), 40, 10, 4);
        Box(Obj("FrontBorder", level, Ahead(0, 0, RingGap * (RingCount + 1)), "Border"), 40, 10, 4);
        var car = Obj("AICar", Obj("AICars", level, Ahead(-60, 0, 200)), default, "AIcars");
        car.transform.localRotation = Quaternion.Euler(0, 90, 0);
        Box(car, 2, 2, 4);
        car.AddComponent<Rigidbody>();
        car.AddComponent<AICarScript>();
        car.AddComponent<checkForRendering1>();
        string[] stops = { "Passenger", "Passenger_stop2", "Passenger_stop3" };
        for (int s = 0; s < 3; s++)
            for (int i = 0; i < 2; i++) Obj(stops[s] + i, level, Ahead(8 + i, 0, 50 * s), stops[s]);
        return level;
    }

    /// <summary>The player ship prefab, tagged "Vehicle", with its door parts and border probes.</summary>
    static GameObject Ship(int n)
    {
        var ship = GameObject.Prefab("Ship" + n);
        ship.tag = "Vehicle";
        ship.AddComponent<Rigidbody>();
        Box(ship, 4, 4, 10);
        ship.AddComponent<ShipController>();
        var response = ship.AddComponent<ShipResponse>();
        response.DoorSetup = Obj("DoorSetup", ship, new Vector3(-1.37f, 1.52f, -11.96f));
        response.DoorScale = Obj("DoorScale", ship, new Vector3(-1.36f, 0.74f, -12f));
        Box(Obj("FrontCheck", ship, new Vector3(0, 0, 6)), 1, 1, 1).gameObject.AddComponent<FrontBorderCheck>();
        Box(Obj("BackCheck", ship, new Vector3(0, 0, -6)), 1, 1, 1).gameObject.AddComponent<BackBorderCheck>();
        Obj("Bobble", ship).AddComponent<ShipBobble>();
        return ship;
    }

    /// <summary>Resets the engine and builds the level scene; StaticVariables pick the level and ship.</summary>
    public static void LevelScene()
    {
        Engine.Reset();
        var managerObject = Obj("GameManager");
        foreach (var sound in new[] { "Play_BGS", "LF_BGS", "LC_BGS", "Star_BGS", "Door_BGS", "Park_BGS", "Accel_BGS" })
            Obj(sound).AddComponent<AudioSource>();

        var rig = Obj("CameraRig");
        var mainCam = Obj("Main Camera", rig);
        mainCam.AddComponent<Camera>();
        var crane = mainCam.AddComponent<CraneCameraControl>();
        crane.distance = 12;
        crane.height = 5;
        crane.rotationDamping = 3;
        crane.heightDamping = 2;
        var rotCam = Obj("RotateCamera", rig);
        rotCam.AddComponent<Camera>();
        var swap = rig.AddComponent<SetRotateCam>();
        swap.MainCam = mainCam;
        swap.RotCam = rotCam;
        var doorCam = Hidden("DoorCamera");
        doorCam.AddComponent<Camera>();
        Obj("CameraBackView").AddComponent<Camera>();
        var views = Obj("CameViewManager").AddComponent<CameViewManager>();
        views.MainCam = mainCam;
        views.DoorCam = doorCam;

        var controls = Obj("Controls");
        var gearBox = Obj("GearBox", controls, default, "GearBox");
        gearBox.AddComponent<Slider>().value = 2;
        gearBox.AddComponent<ResetValue>();
        Obj("GearSystem").AddComponent<GearSystem>().BackWindow = Obj("BackWindow", controls);
        Obj("TimeManager").AddComponent<TimeManager>();

        var complete = Obj("LevelCompletePage");
        complete.AddComponent<LevelCompletePage>().Cash_Avail = Label("Cash", complete);
        var taskDisplay = Obj("TaskDisplay");
        var board = Obj("TaskBoard", taskDisplay, new Vector3(0, 610, 0));
        var tasks = Obj("TaskDisplayer").AddComponent<TaskDisplayer>();
        tasks.Board = board;
        tasks.MyAdventure = Label("Adventure", board);
        Obj("CharsDisplay").AddComponent<CharsDisplay>().Pilot = Obj("Pilot");
        var help = Obj("Helppage").AddComponent<Helppage>();
        help.HelpPage = Hidden("HelpPage");
        help.AccelaratorHelp = Hidden("AccelHint", help.HelpPage);
        Obj("PassengersInOut").AddComponent<PassengersInOut>();
        var effects = Obj("Effects");
        effects.AddComponent<EffectsInLevel>();
        Obj("Rain", effects);
        Obj("Snow", effects);
        Obj("AdsManager").AddComponent<AdsManager>();
        Obj("PlayGameServicesHandler").AddComponent<PlayGameServicesHandler>();

        var gm = managerObject.AddComponent<GameManager>();
        gm.Levels = new GameObject[LevelCount];
        for (int i = 0; i < LevelCount; i++) gm.Levels[i] = Level(i + 1);
        gm.prefab_Ship = new GameObject[ShipCount];
        for (int i = 0; i < ShipCount; i++) gm.prefab_Ship[i] = Ship(i + 1);
        gm.LevelFail_UI = Obj("LevelFailPage");
        gm.LevelComplete_UI = complete;
        gm.Pause_UI = Obj("PausePage");
        gm.Controls_UI = controls;
        gm.TaskDisplay_UI = taskDisplay;
        gm.mySteer_Slider = new[] { Obj("Steering", controls) };
        gm.SharePopUp = Obj("SharePopUp");
        gm.Ratepopup = Obj("RatePopup");
        gm.FBSharePopup = Hidden("FBSharePopup");
        gm.WatchVideoPage = Obj("WatchVideoPage");
        gm.ShareText = Label("ShareText", gm.SharePopUp);
        gm.ratetext = Label("RateText", gm.Ratepopup);
        gm.TargetText = Label("StarsText", taskDisplay);
        gm.TaskTest = Label("TaskText", taskDisplay);
        gm.Cam = mainCam;
    }

    /// <summary>Resets the engine and builds the menu scene: daily bonus, coins, sound button, unlock popup, sky.</summary>
    public static void MenuScene()
    {
        Engine.Reset();
        var panel = Obj("DailyBonus");
        var bonus = panel.AddComponent<DailyBonus>();
        bonus.GiftBox = new GameObject[15];
        for (int i = 0; i < bonus.GiftBox.Length; i++)
        {
            bonus.GiftBox[i] = Obj("GiftBox" + (i + 1), panel);
            bonus.GiftBox[i].AddComponent<Image>();
            Label("DayText", bonus.GiftBox[i]);
        }
        bonus.Lock = new Sprite { name = "Lock" };
        bonus.Unlcok = new Sprite { name = "Unlock" };
        bonus.RewardMoneyText = Label("RewardText", panel);
        bonus.BonusDiplayAmount = Obj("BonusAmount", panel);
        bonus.ClaimButton = Obj("ClaimButton", panel);
        Obj("MenuManager").AddComponent<MenuManager>().CoinsText = Label("CoinsText");
        var sound = Obj("AudioEffect");
        sound.AddComponent<Image>();
        var changer = sound.AddComponent<SoundTextureChanger>();
        changer.SoundOn = new Sprite { name = "SoundOn" };
        changer.SoundOff = new Sprite { name = "SoundOff" };
        Obj("ClickEventManager").AddComponent<ClickEventManager>();
        var unlock = Obj("UnlockPopup");
        unlock.AddComponent<UnlcokAllLevelsAndShips>().Tittle = Label("Title", unlock);
        Obj("BtnAct_AdsRelated").AddComponent<BtnAct_AdsRelated>();
        var sky = Obj("MenuCamera");
        sky.AddComponent<Camera>();
        sky.AddComponent<Skybox>();
        var themes = sky.AddComponent<changeskibox>();
        themes.themes = new Material[4];
        for (int i = 0; i < 4; i++) themes.themes[i] = new Material { name = "Theme" + i };
        Obj("Star").AddComponent<StarRot>();
    }
}
