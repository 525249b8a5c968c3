// The example host's scenes: what Unity's scene files would hold, built in code. Each builder
// makes the objects, child indices, tags and names that the scene's scripts look up, and sets
// their public fields as the Inspector would.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every builder below runs inside PlayerLoop.Build, whose building flag makes PlayerLoop.AwakeNow
/// return early, so no Awake runs until the builder ends; the public fields set after each
/// AddComponent are therefore in place before any script's Awake reads them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Parent is set before position, and activity is set last. The y coordinate is always 0, so
    /// each object is placed by x and z alone. With no parent the object is a root, and the root is
    /// what PlayerLoop.Load checks when it decides what to destroy.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, string tag = null, bool active = true, float x = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, 0, z);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A Text on an object of its own, so each label can be found, shown or hidden through its
    /// object's name.
    /// </summary>
    static Text Label(string name, Transform parent, bool active = true) => Make(name, parent, active: active).AddComponent<Text>();

    /// <summary>
    /// Only the name is set, and it is all that tells the sky and bus materials apart.
    /// </summary>
    static Material Paint(string name) => new Material { name = name };

    /// <summary>The objects that live through every scene: the ad objects and the flags holder.</summary>
    public static void Persistent()
    {
        // Program.Boot runs this through PlayerLoop.Build before any scene is added. These objects
        // therefore wake first, in the order made here, while Application.loadedLevel is still -1
        // from PlayerLoop.Reset.
        Make("AdsController").AddComponent<adsController>();
        var canvas = Make("AdCanvas", tag: "CanvasInstantiate");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<InstantiateCanvas>();
        canvas.AddComponent<JsonIntAds>();
        // Inactive children of AdCanvas get no Awake from Build; they wake only once they are
        // activated.
        Make("NativeAdPanel", canvas.transform, active: false);
        // The inner Make runs first, so CanvasBC exists under AdCanvas before CanvasBCPanel is
        // made as its child.
        Make("CanvasBCPanel", Make("CanvasBC", canvas.transform).transform);
        Make("BackfillInterstitial", canvas.transform, active: false);
        Make("GameFlags").AddComponent<GameFlagsManager>();
    }

    public static void MainMenu()
    {
        var menu = Make("MainMenu").AddComponent<mainmenu>();
        menu.mainpannel = Make("MainPanel");
        menu.exitPanel = Make("ExitPanel", active: false);
        menu.btnPressed = new AudioClip();
        var bus = Make("ShowcaseBus");
        bus.AddComponent<BusRotator>();
        // The camera starts 10 units behind the showcase bus along z and is given the bus as its
        // target.
        var orbit = Make("MenuCamera", z: -10).AddComponent<livemenuscript>();
        orbit.target = bus;
        orbit.translateX = 0.1f;
        orbit.y = 1;
        // The car starts at x -20 and its target at x 20, both at z 5, so the two are 40 units
        // apart along x.
        var car = Make("MenuCar", x: -20, z: 5).AddComponent<MoveToTarget>();
        car.targetToMove = Make("MenuCarTarget", x: 20, z: 5).transform;
    }

    public static void Settings()
    {
        // Each control is its own root object; the day-night label goes through Label with no
        // parent, so it is a root too.
        var settings = Make("Settings").AddComponent<SettingsController>();
        settings.arrowBtn = Make("ArrowButton").AddComponent<Button>();
        settings.steerBtn = Make("SteerButton").AddComponent<Button>();
        settings.tiltBtn = Make("TiltButton").AddComponent<Button>();
        settings.modeSlider = Make("ModeSlider").AddComponent<Slider>();
        settings.dayNightText = Label("DayNightText", null);
    }

    public static void LevelSelection()
    {
        var go = Make("LevelSelection");
        // The AudioSource is added before LevelSelection, so it is already on the object when that
        // script wakes.
        go.AddComponent<AudioSource>();
        var select = go.AddComponent<LevelSelection>();
        select.loading = Make("Loading", active: false);
        select.bg = Make("Background");
        select.panel1 = Make("LevelsPanel");
        select.backBtn = Make("BackButton");
        select.showNextBtn = Make("ShowNextButton");
        select.showPrevBtn = Make("ShowPrevButton");
        // Level buttons are made in order as children of LevelsPanel, so levelsContent[i] and
        // child i both hold level i + 1: index 2 is Level3Button.
        select.levelsContent = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            select.levelsContent[i] = Make("Level" + (i + 1) + "Button", select.panel1.transform);
            select.levelsContent[i].AddComponent<Button>();
        }
        select.bsound = new AudioClip();
    }

    /// <summary>
    /// One straight track along z: its waypoints serve every level, and the two rival paths run
    /// beside it. The kart (24 units per second) beats level 1's rivals and loses to level 3's
    /// without nitro.
    /// </summary>
    public static void GamePlay()
    {
        // The two steering inputs share the UI object but start disabled. PlayerLoop runs Start
        // and Update only for enabled behaviours, so neither reads input until a script enables
        // one.
        var ui = Make("GamePlayUI");
        var gpui = ui.AddComponent<GamePlayUIController>();
        var uiAudio = ui.AddComponent<AudioSource>();
        ui.AddComponent<accelerometerController>().enabled = false;
        var wheel = ui.AddComponent<SteeringWheelCanvas>();
        wheel.enabled = false;

        var game = Make("GameController", tag: "GameController2");
        var gpc = game.AddComponent<GamePlayController>();
        var speeds = game.AddComponent<SpeedSetter>();
        var setAll = game.AddComponent<SetAllForLevels>();
        var positions = game.AddComponent<PositionManager>();
        var timer = game.AddComponent<TimeController>();

        var hud = Make("HUD");
        hud.AddComponent<Canvas>();
        var gameControls = Make("GameControls", hud.transform, active: false);
        gpui.arrowLeft = Make("ArrowLeft", gameControls.transform);
        gpui.arrowRight = Make("ArrowRight", gameControls.transform);
        gpui.steer = Make("SteeringWheel", gameControls.transform);
        // SteeringWheelCanvas writes wheel.eulerAngles on every Update, so its wheel must be set
        // before it is enabled; here it turns the on-screen SteeringWheel object.
        wheel.wheel = gpui.steer.transform;
        Make("RefreshButton", gameControls.transform);
        gpui.gameControls = gameControls;
        // VehicleControl moves the kart only while KartControls is active, so the kart stands
        // still until a script shows this hidden object.
        gpui.kartControls = Make("KartControls", hud.transform, active: false);
        gpui.miniMapObjs = Make("MiniMap", hud.transform, active: false);

        // All seven panels start inactive under AllPanels, and both controllers are given that
        // parent just below.
        var panels = Make("AllPanels", hud.transform);
        Make("PausePanel", panels.transform, active: false);
        var fail = Make("FailPanel", panels.transform, active: false);
        var win = Make("WinPanel", panels.transform, active: false);
        var reward = Make("RewardPanel", panels.transform, active: false);
        var mission = Make("MissionPanel", panels.transform, active: false);
        var crash = Make("CrashPanel", panels.transform, active: false);
        Make("LoadingPanel", panels.transform, active: false);
        gpui.allPanels = gpc.allPanels = panels;
        gpc.failText = Label("FailText", fail.transform);
        gpc.posText = Label("PosText", win.transform);
        gpc.pointsText = Label("PointsText", win.transform);
        gpc.timeText = Label("TimeText", win.transform);
        gpc.starsEarned = Make("Stars", win.transform);
        // Three hidden stars, made as children of Stars in order from Star1 to Star3.
        for (int i = 1; i <= 3; i++) Make("Star" + i, gpc.starsEarned.transform, active: false);
        gpc.crashText = Label("CrashText", crash.transform);
        gpui.missionText = Label("MissionText", mission.transform, active: false);
        timer.RewardPannel = reward;
        // This value overrides the default of 90, and TimeController.Start copies it into
        // timeToCompleteLevel. At 0.02 seconds a frame with time scale 1, the limit runs out after
        // 3000 frames during which GamePlayUIController.isTime holds.
        timer.levelTime = 60;

        gpui.lvlsImages = Make("LevelImages", hud.transform);
        gpc.levelObjects = Make("Levels");
        // Child i - 1 of LevelImages and of Levels belongs to level i; the images start hidden and
        // the level objects active.
        for (int i = 1; i <= 5; i++)
        {
            Make("Level" + i + "Image", gpui.lvlsImages.transform, active: false);
            Make("Level" + i, gpc.levelObjects.transform);
        }
        gpui.cashText = Label("CashText", hud.transform);
        gpui.checkPointsText = Label("CheckPointsText", hud.transform);
        gpui.insText = Label("InsText", hud.transform);
        positions.lapText = Label("LapText", hud.transform);
        positions.playerPosText = Label("PlayerPosText", hud.transform);
        positions.E1Pos = Label("E1Pos", hud.transform);
        positions.E2Pos = Label("E2Pos", hud.transform);
        positions.E3Pos = Label("E3Pos", hud.transform);
        positions.E4Pos = Label("E4Pos", hud.transform);
        positions.E5Pos = Label("E5Pos", hud.transform);
        // The sign and the bar are handed to the kart's LapManager and HurdleDetection below.
        var wrongWay = Make("WrongWay", hud.transform, active: false);
        var healthBar = Make("HealthBar", hud.transform).AddComponent<Image>();

        gpui.daySky = Paint("DaySky");
        gpui.nightSky = Paint("NightSky");
        gpui.ambientColors = new GamePlayUIController.AmbientColors
        {
            colorDay = new GamePlayUIController.AmbientColors.ColorDay { r1 = 0.8f, g1 = 0.7f, b1 = 0.6f, a1 = 1 },
            colorNight = new GamePlayUIController.AmbientColors.ColorNight { r2 = 0.1f, g2 = 0.1f, b2 = 0.3f, a2 = 1 }
        };
        gpui.directionalLight = Make("DirectionalLight", active: false);
        gpui.gpc = gpc;
        // Both sound fields share one clip, as do the fail and win sounds below.
        gpui.clip = gpui.btnPress = new AudioClip();
        gpui.audioSource = uiAudio;
        gpui.tc = timer;
        gpui.scriptSetAll = setAll;
        gpc.gpuiScript = gpui;
        gpc.failSound = gpc.winSound = new AudioClip();

        // Waypoint n lies at z = 50n on the centre line, with PathA n at x -5 and PathB n at x 5
        // beside it: Waypoint3, PathA3 and PathB3 all sit at z 150. The kart starts at z 0 and
        // drives at 24 units per second, so it reaches the last ones at z 300 in 12.5 seconds,
        // which is 625 frames.
        var track = Make("Track");
        var pathA = Make("PathA").AddComponent<PathManager>();
        var pathB = Make("PathB").AddComponent<PathManager>();
        pathA.waypoints = new Transform[6];
        pathB.waypoints = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            Make("Waypoint" + (i + 1), track.transform, z: 50 * (i + 1));
            pathA.waypoints[i] = Make("PathA" + (i + 1), pathA.transform, x: -5, z: 50 * (i + 1)).transform;
            pathB.waypoints[i] = Make("PathB" + (i + 1), pathB.transform, x: 5, z: 50 * (i + 1)).transform;
        }

        var kart = Make("Kart", tag: "PKart");
        kart.AddComponent<Collider>();
        kart.AddComponent<Rigidbody>();
        kart.AddComponent<AudioSource>().mute = true;
        // The kart drives at 24 units per second. Each nitro pickup multiplies the speed by 1.4,
        // so one raises it to 33.6 and a second to 47.04.
        kart.AddComponent<VehicleControl>().speed = 24;
        // The kart's LapManager is kept so it can be given the WrongWay sign and be listed first
        // among the racers.
        var kartLap = Lap(kart, track.transform);
        kartLap.wrongWay = wrongWay;
        var hurdles = kart.AddComponent<HurdleDetection>();
        hurdles.healthBar = healthBar;
        hurdles.crashS = new AudioClip();
        var views = Make("CameraViews", kart.transform);
        // Three camera views, made as children of the kart: left and right 6 units to the side and
        // 6 ahead, and one 12 units straight ahead.
        Make("View1", views.transform, x: -6, z: 6);
        Make("View2", views.transform, x: 6, z: 6);
        Make("View3", views.transform, z: 12);
        // Body carries its own collider and the PCar tag, separate from the PKart tag and collider
        // on the kart root; the bus mesh and the hidden Lights hang under it.
        var body = Make("Body", kart.transform, tag: "PCar");
        body.AddComponent<Collider>();
        var busMesh = Make("BusMesh", body.transform);
        busMesh.AddComponent<MeshRenderer>().material = Paint("Bus1");
        var busSelect = busMesh.AddComponent<BusSelectok>();
        busSelect.b2 = Paint("Bus2");
        busSelect.b3 = Paint("Bus3");
        Make("Lights", body.transform, active: false);

        // opponentCars has six entries: index 0 is the kart's own LapManager, which is also
        // playerLap, and index i + 1 belongs to rival i.
        var rivals = new GameObject[5];
        positions.opponentCars = new LapManager[6];
        positions.opponentCars[0] = positions.playerLap = kartLap;
        for (int i = 0; i < 5; i++)
        {
            // Rivals start in pairs behind the kart, alternating left and right, and each pair
            // sits 6 units further out and 4 further back: i 0 at (-6, -4), i 1 at (6, -4), i 2 at
            // (-12, -8), i 3 at (12, -8), i 4 at (-18, -12).
            rivals[i] = Make("Rival" + (i + 1), tag: "Opponent", x: (i % 2 == 0 ? -6 : 6) * (1 + i / 2), z: -4 * (1 + i / 2));
            rivals[i].AddComponent<Collider>();
            rivals[i].AddComponent<Rigidbody>().useGravity = false;
            positions.opponentCars[i + 1] = Lap(rivals[i], track.transform);
            // The rivals' path movers start disabled, so the rivals stay put until a script
            // enables them; the host's show command lists a rival's position only once its mover
            // is enabled.
            rivals[i].AddComponent<hoMove>().enabled = false;
            rivals[i].AddComponent<EnemyBusHealth>().healthBar = Make("Rival" + (i + 1) + "Health", rivals[i].transform).AddComponent<Image>();
        }
        speeds.lvlPaths = new[] { pathA, pathB };
        // SpeedSetter and SetAllForLevels share the same one-kart array and the same rival array.
        speeds.allPlayers = setAll.allPlayerVehicles = new[] { kart };
        speeds.allOpponents = setAll.allOpponentVehicles = rivals;
        setAll.gpuicScript = gpui;

        var camera = Make("MainCamera", tag: "MainCamera", z: -10).AddComponent<SmoothFollow>();
        // All three player slots hold the same kart, so the camera follows it whichever slot is
        // chosen.
        camera.selectedPlayer = new[] { kart, kart, kart };
        camera.cameraSwitchView = new Transform[3];
        Make("Fireworks", camera.transform, active: false);
        // This camera sits under the hidden MiniMap, so its FollowTarget gets no Update until
        // MiniMap is shown.
        Make("MiniMapCamera", gpui.miniMapObjs.transform).AddComponent<FollowTarget>().target = kart.transform;

        for (int i = 1; i <= 2; i++)
        {
            // The checkpoints lie at z 120 and z 220, one between Waypoint2 and Waypoint3 and one
            // between Waypoint4 and Waypoint5.
            var checkPoint = Make("CheckPoint" + i, z: 100 * i + 20);
            checkPoint.AddComponent<Collider>();
            checkPoint.AddComponent<MeshRenderer>();
            checkPoint.AddComponent<CheckPointsCount>();
        }
        // In z order the kart meets Nitro at 80, CheckPoint1 at 120, Obstacle at 150 (3 units
        // right of centre), CheckPoint2 at 220, Entrance at 260 and FireworksTrigger at 290.
        // Contacts come from the host's enter and hit commands, which pass these names to
        // PlayerLoop.Trigger and PlayerLoop.Collide.
        var nitro = Make("Nitro", z: 80);
        nitro.AddComponent<Collider>();
        nitro.AddComponent<AudioSource>();
        nitro.AddComponent<NitroBooster>().nitroUp = new AudioClip();
        var fireworks = Make("FireworksTrigger", z: 290);
        fireworks.AddComponent<Collider>();
        fireworks.AddComponent<Fireworks>();
        var entrance = Make("Entrance", z: 260);
        entrance.AddComponent<Collider>();
        entrance.AddComponent<EnteranceText>().gpuic = gpui;
        Make("Obstacle", tag: "Hurdle", x: 3, z: 150).AddComponent<Collider>();
        // Street lies at the origin, where the kart starts.
        Make("Street", tag: "Street").AddComponent<Collider>();
    }

    /// <summary>
    /// All five level checkpoint sets point to the same track transform, so every level counts its
    /// three laps on the same waypoints.
    /// </summary>
    static LapManager Lap(GameObject car, Transform track)
    {
        var lap = car.AddComponent<LapManager>();
        lap.TotalLaps = 3;
        lap.L1cols = lap.L2cols = lap.L3cols = lap.L4cols = lap.L5cols = track;
        return lap;
    }
}
