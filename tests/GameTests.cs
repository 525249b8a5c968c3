/*
 * Plays the game end to end. Each test boots the example host and feeds it text lines through
 * Program.Run, such as "tap OnBtnPlay", "wait 6.5", "key Escape", "enter Kart CheckPoint1" and
 * "hit Kart Obstacle". It then checks what the scenes show by finding objects by name and reading
 * their Text, Image fill, position and components, along with PlayerPrefs and Time.timeScale.
 * Console output is captured per test, so printed messages such as ad calls and opened addresses
 * can be counted. The assembly attribute runs tests one at a time because the engine, PlayerPrefs
 * and the game's flags are static.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests of what the game does, played through the scenes that the example host builds and the
/// lines a player types. The engine's state is static, so each test starts from the host's boot.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Holds all console output of this test. xUnit builds a new instance per test, so a fresh
    /// writer keeps one test's messages out of the next one's counts.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // Redirected before Program.Boot, so boot-time output is captured too, such as the single
        // banner message the MainMenu test counts.
        System.Console.SetOut(log);
        // A new process starts with these statics clear; the tests share one process.
        mainmenu.isBackToMainMenu = false;
        GamePlayUIController.isTime = GamePlayUIController.isStart = false;
        GamePlayUIController.lvlPoints = GamePlayUIController.checkPoints = 0;
        VehicleControl.steerAmount = 0;
        // Runs after the resets, so nothing left by an earlier test reaches the new boot. It
        // leaves the game on the main menu, where every test starts.
        Program.Boot();
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Treats an object as shown when GameObject.Find returns it by name.
    /// </summary>
    static bool Active(string name) => GameObject.Find(name) != null;
    static string Text(string name) => Find(name).GetComponent<Text>().text;
    static float Fill(string name) => Find(name).GetComponent<Image>().fillAmount;
    static Vector3 At(string name) => Find(name).transform.position;
    /// <summary>
    /// Counts literal occurrences in the captured output. Regex.Escape stops the dot in "Show
    /// Banner function called." from matching any character.
    /// </summary>
    int Count(string line) => Regex.Matches(log.ToString(), Regex.Escape(line)).Count;

    /// <summary>
    /// Indexed by the Controls value each button stores, as the Settings test checks: OnBtnArrow
    /// gives 0, OnBtnSteer 1 and OnBtnTilt 2.
    /// </summary>
    static readonly string[] modeTaps = { "tap OnBtnArrow", "tap OnBtnSteer", "tap OnBtnTilt" };

    /// <summary>From the main menu to the level's race, controls chosen, intro over.</summary>
    static void Race(int level, int controls)
    {
        // LevelOpen is set first so the chosen level's button exists on LevelSelection, which only
        // accepts 1 to 5. "wait 6.5" lets the intro run before OnButtonPlay is tapped, so Race(1,
        // 2) plays level 1 with tilt.
        PlayerPrefs.SetInt("LevelOpen", level);
        Run("tap OnBtnPlay", modeTaps[controls], "tap OnBtnNext", "tap OnBtnLevel" + level, "wait 6.5", "tap OnButtonPlay");
    }

    [Fact]
    public void MainMenu()
    {
        Assert.True(Active("NativeAdPanel"));
        // The banner is shown once by boot alone.
        Assert.Equal(1, Count("Show Banner function called."));
        Assert.False(Active("BackfillInterstitial"));
        Run("tap OnBtnPlay");
        Assert.Equal("Settings", Application.loadedLevelName);
        Run("tap OnBtnBack");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // The interstitial appears only on returning to the menu, not on the first boot.
        Assert.True(Active("BackfillInterstitial"));

        Run("tap OnBtnMoreApps", "tap OnBtnFeedBack");
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=ExampleStudio", log.ToString());
        Assert.Contains("OpenURL mailto:feedback@studio.example?subject=Kids%20Police%20Car%20Racing&body=", log.ToString());

        // Escape swaps the main and native-ad panels for the exit dialog and hides the banner.
        Run("key Escape");
        Assert.True(Active("ExitPanel"));
        Assert.False(Active("MainPanel") || Active("NativeAdPanel"));
        Assert.Equal(1, Count("Hide Banner function called."));
        Run("tap OnBtnNo");
        Assert.True(Active("MainPanel") && Active("NativeAdPanel"));
        Assert.False(Active("ExitPanel"));
        // quitRequested is the flag Application.Quit sets in this engine.
        Run("key Escape", "tap OnBtnYes");
        Assert.True(PlayerLoop.quitRequested);
    }

    [Fact]
    public void Settings()
    {
        Run("tap OnBtnPlay");
        Button arrow = Find("ArrowButton").GetComponent<Button>(), steer = Find("SteerButton").GetComponent<Button>(), tilt = Find("TiltButton").GetComponent<Button>();
        // Each tap stores its index in Controls and disables only its own button. For example,
        // steer gives 1 and { true, false, true }.
        Run("tap OnBtnSteer");
        Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
        Assert.Equal(new[] { true, false, true }, new[] { arrow.interactable, steer.interactable, tilt.interactable });
        Run("tap OnBtnTilt");
        Assert.Equal(2, PlayerPrefs.GetInt("Controls"));
        Assert.Equal(new[] { true, true, false }, new[] { arrow.interactable, steer.interactable, tilt.interactable });
        Run("tap OnBtnArrow");
        Assert.Equal(0, PlayerPrefs.GetInt("Controls"));
        Assert.Equal(new[] { false, true, true }, new[] { arrow.interactable, steer.interactable, tilt.interactable });
        Run("tap OnBtnNext");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelection()
    {
        // A stored LevelOpen above 5 is lowered to 5 when the selection screen opens.
        PlayerPrefs.SetInt("LevelOpen", 9);
        Run("tap OnBtnPlay", "tap OnBtnNext");
        Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
        Assert.True(Active("Level5Button"));
        Run("tap OnBtnBack");
        Assert.Equal("Settings", Application.loadedLevelName);

        // A LevelOpen of 0 is raised to 1, leaving only the first level button shown.
        PlayerPrefs.SetInt("LevelOpen", 0);
        Run("tap OnBtnNext");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
        Assert.True(Active("Level1Button"));
        Assert.False(Active("Level2Button"));
        // Choosing a level stores it in LevelNo, shows an offer ad (the StartApp stub prints its
        // line) and loads GamePlay.
        Run("tap OnBtnLevel1");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.Contains("StartApp: no offer ad shown", log.ToString());
        Assert.Equal("GamePlay", Application.loadedLevelName);
    }

    [Fact]
    public void RaceStart()
    {
        PlayerPrefs.SetInt("LevelOpen", 3);
        Run("tap OnBtnPlay", "tap OnBtnNext", "tap OnBtnLevel3");
        Assert.Equal("DaySky", RenderSettings.skybox.name);
        Color ambient = RenderSettings.ambientLight;
        Assert.Equal(new[] { 0.8f, 0.7f, 0.6f, 1f }, new[] { ambient.r, ambient.g, ambient.b, ambient.a });
        Assert.False(Active("NativeAdPanel"));
        // Only the chosen level's track is shown, with three rivals for level 3, so Rival4 stays
        // hidden. The checkpoint counter starts at 0 of 3.
        Assert.True(Active("Level3") && Active("Rival3"));
        Assert.False(Active("Level1") || Active("Rival4"));
        Assert.Equal("0 / 3", Text("CheckPointsText"));

        // The intro camera starts on the kart, then targets View1, View2, View3 and the kart
        // again, one per second.
        SmoothFollow camera = Find("MainCamera").GetComponent<SmoothFollow>();
        Assert.Equal("Kart", camera.target.name);
        foreach (string view in new[] { "View1", "View2", "View3", "Kart" })
        {
            Run("wait 1");
            Assert.Equal(view, camera.target.name);
        }
        // Eleven more seconds bring up the mission text with level 3's position goal, checkpoints
        // and rival count.
        Run("wait 11");
        Assert.Equal("Obtain any one of the first 2 positions! \n CheckPoints: 3 \n OPPONENT POLICE RACERS: 3", Text("MissionText"));

        // A LevelNo of 0 is raised to 1 when GamePlay loads. LoadLevel only requests the load, so
        // "wait 0.1" gives it frames to happen.
        PlayerPrefs.SetInt("LevelNo", 0);
        Application.LoadLevel("GamePlay");
        Run("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.True(Active("Level1"));
    }

    [Fact]
    public void Play()
    {
        Race(1, 2);
        // Tapping play on the mission screen hides it and leaves timeScale at 1.
        Assert.False(Active("MissionPanel"));
        Assert.Equal(1, Time.timeScale);
        // Tilt mode shows GameControls 0.3 s in, with no arrows or wheel, and enables the
        // accelerometer script. The kart controls and minimap follow a second later.
        Run("wait 0.3");
        Assert.True(Active("GameControls"));
        Assert.False(Active("ArrowLeft") || Active("SteeringWheel"));
        Assert.True(Find("GamePlayUI").GetComponent<accelerometerController>().enabled);
        Assert.False(Active("KartControls"));
        Run("wait 1");
        Assert.True(Active("KartControls") && Active("MiniMap"));
        Assert.False(Find("Kart").GetComponent<AudioSource>().mute);

        Run("wait 0.5");
        Vector3 start = At("Rival1");
        Run("wait 1");
        for (int i = 1; i <= 2; i++)
        {
            GameObject rival = Find("Rival" + i);
            Assert.Equal(1, rival.GetComponent<LapManager>().TotalLaps);
            // Rival1 runs at 20.5 units a second on PathA and Rival2 at 20.0 on PathB. Over one
            // second Rival1's z gain should land near 20.5, within 19 to 22.
            Assert.Equal(i == 1 ? 20.5f : 20.0f, rival.GetComponent<hoMove>().speed);
            Assert.Equal(i == 1 ? "PathA" : "PathB", rival.GetComponent<hoMove>().pathContainer.name);
        }
        Assert.Equal("0 / 1", Text("LapText"));
        Assert.InRange(At("Rival1").z - start.z, 19f, 22f);
    }

    [Fact]
    public void Driving()
    {
        Race(1, 2);
        // Left alone, the kart drives straight along z at about 24 units a second, with x staying
        // 0.
        Run("wait 1.5");
        Vector3 before = At("Kart");
        Run("wait 1");
        Assert.InRange(At("Kart").z - before.z, 23f, 25f);
        Assert.Equal(0, At("Kart").x, 3);
        // A tilt of 0.5 held for a second turns the kart 40 to 50 degrees and carries it past x =
        // 2.
        Run("tilt 0.5", "wait 1");
        Assert.True(At("Kart").x > 2);
        Assert.InRange(Find("Kart").transform.eulerAngles.y, 40f, 50f);

        PlayerPrefs.SetInt("Controls", 1);
        // Tilt goes back to 0 first because Input.acceleration is static and would carry into the
        // new race. Controls 1, set just before, gives the restarted race the steering wheel.
        Run("tilt 0", "tap OnButtonRestartLevel", "wait 6.5", "tap OnButtonPlay", "wait 1.5");
        Assert.Equal(0, At("Kart").x, 3);
        // Holding at 100 and then 20 steers left, turning the wheel to 40 degrees and the kart
        // past x = -2. Releasing drops steerAmount and the wheel back to 0.
        Run("hold 100", "hold 20", "wait 1");
        Assert.True(At("Kart").x < -2);
        Assert.Equal(40, Find("SteeringWheel").transform.eulerAngles.z, 1);
        Run("release");
        Assert.Equal(0, VehicleControl.steerAmount);
        Assert.Equal(0, Find("SteeringWheel").transform.eulerAngles.z);
    }

    [Fact]
    public void RaceProgress()
    {
        PlayerPrefs.SetInt("TotalCash", 150);
        Race(1, 2);
        Run("wait 3");
        LapManager lap = Find("Kart").GetComponent<LapManager>();
        // Three seconds in, the kart has passed waypoint 1 and leads, and the cash text shows the
        // stored 150.
        Assert.Equal(1, lap.CurrentWaypointnumber);
        Assert.Equal("Pos: 1", Text("PlayerPosText"));
        Assert.Equal("0 / 1", Text("LapText"));
        Assert.Equal("150", Text("CashText"));
        Assert.True(Active("Level1Image"));
        Assert.False(Active("WrongWay"));

        // Only the kart's checkpoint counts and hides its marker. The rival entering CheckPoint2
        // changes neither the counter nor that marker.
        Run("enter Kart CheckPoint1", "enter Rival1 CheckPoint2");
        Assert.Equal("1 / 1", Text("CheckPointsText"));
        Assert.False(Find("CheckPoint1").GetComponent<MeshRenderer>().enabled);
        Assert.True(Find("CheckPoint2").GetComponent<MeshRenderer>().enabled);

        Vector3 kart = At("Kart");
        // The minimap camera stays over the kart, 7.5 units up. The main camera trails 8 to 10.5
        // behind.
        Assert.Equal(kart.z, At("MiniMapCamera").z, 3);
        Assert.Equal(kart.y + 7.5f, At("MiniMapCamera").y, 3);
        Assert.InRange(kart.z - At("MainCamera").z, 8f, 10.5f);

        // Steering at full tilt for two seconds brings up WrongWay.
        Run("tilt 1", "wait 2");
        Assert.True(Active("WrongWay"));
    }

    [Fact]
    public void RaceEnd()
    {
        Race(1, 2);
        // Sixteen seconds let the kart, driving straight, finish its single lap first. It gets the
        // win panel, three stars, a $200 reward, 12 s of race time and level 2 opened, and time
        // stops.
        Run("wait 16");
        Assert.True(Active("WinPanel"));
        Assert.Equal("Congratulations!\n Position obtained: 1", Text("PosText"));
        Assert.True(Active("Star1") && Active("Star2") && Active("Star3"));
        Assert.Equal("Cash Reward: $200", Text("PointsText"));
        Assert.Equal("Time Elapsed: 12 sec", Text("TimeText"));
        Assert.Equal("1 / 1", Text("LapText"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Active("BackfillInterstitial") && Active("NativeAdPanel"));
        Assert.False(Active("KartControls"));

        Run("tap OnButtonMainMenu", "tap OnBtnPlay", "tap OnBtnNext");
        // Level 3 is opened by hand. There a rival finishes first, so the fail panel shows and
        // neither LevelOpen nor TotalCash changes.
        PlayerPrefs.SetInt("LevelOpen", 3);
        Run("tap OnBtnLevel3", "wait 6.5", "tap OnButtonPlay", "wait 12");
        Assert.NotEqual("Pos: 1", Text("PlayerPosText"));
        Assert.True(Active("FailPanel"));
        Assert.False(Active("WinPanel"));
        Assert.Equal("The rival has reached the finish line before you. \n Better luck next time", Text("FailText"));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelOpen"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalCash"));

        Run("tap OnButtonRestartLevel", "wait 6.5", "tap OnButtonPlay");
        // Each obstacle hit takes 0.03 of health, as Damage shows. 33 hits leave 0.01, and the
        // 34th takes health below zero and brings up the crash panel.
        for (int i = 0; i < 34; i++) Run("hit Kart Obstacle");
        Assert.True(Active("CrashPanel"));
        Assert.Equal("Extreme damage done to the car. \n Try again by pressing the Restart.", Text("CrashText"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PickupsAndTriggers()
    {
        Race(1, 2);
        // The Nitro pickup disappears and raises the kart from about 24 to 32.5–34.5 units a
        // second.
        Run("wait 1.5", "enter Kart Nitro");
        Assert.False(Active("Nitro"));
        float z = At("Kart").z;
        Run("wait 1");
        Assert.InRange(At("Kart").z - z, 32.5f, 34.5f);

        Assert.False(Active("Fireworks"));
        Run("enter Kart FireworksTrigger");
        Assert.True(Active("Fireworks"));

        // The parking hint stays about three seconds: it is still there at 2.9 s and empty by 3.1
        // s.
        Run("enter Body Entrance");
        Assert.Equal("Park your car on a highlighted parking spot in the ground level", Text("InsText"));
        Run("wait 2.9");
        Assert.NotEqual("", Text("InsText"));
        Run("wait 0.2");
        Assert.Equal("", Text("InsText"));
    }

    [Fact]
    public void Damage()
    {
        Race(1, 2);
        // An obstacle takes 0.03 of the kart's health and a street hit takes nothing. The refresh
        // button lifts the kart 3 units.
        Run("hit Kart Obstacle");
        Assert.Equal(0.97f, Fill("HealthBar"), 3);
        Run("hit Kart Street");
        Assert.Equal(0.97f, Fill("HealthBar"), 3);
        float y = At("Kart").y;
        Run("tap OnRefreshBtn");
        Assert.Equal(y + 3, At("Kart").y, 3);

        Run("wait 2");
        // The rival is tipped 10 degrees before the kart hits it. That hit takes 0.15 of its
        // health, and 0.3 s after resuming its x angle reads 0 again.
        Find("Rival1").transform.eulerAngles = new Vector3(10, 0, 0);
        Run("hit Rival1 Kart");
        Assert.Equal(0.85f, Fill("Rival1Health"), 3);
        // A hit while paused leaves the rival's health at 0.85.
        Run("tap OnButtonPause", "wait 1", "hit Rival1 Kart", "tap OnButtonResumeLevel");
        Assert.Equal(0.85f, Fill("Rival1Health"), 3);
        Run("wait 0.3");
        Assert.Equal(0, Find("Rival1").transform.eulerAngles.x);
        // Six more hits, half a second apart, make seven: 7 × 0.15 = 1.05 empties the bar, whereas
        // six would leave 0.10.
        for (int hits = 2; hits <= 7; hits++) Run("wait 0.5", "hit Rival1 Kart");
        Assert.True(Fill("Rival1Health") <= 0);
        // The wrecked rival stays put for 1.9 s with gravity off. By 2.1 s gravity is back and 100
        // cash has been paid.
        Vector3 stopped = At("Rival1");
        Run("wait 1.9");
        Assert.Equal(stopped.z, At("Rival1").z);
        Assert.False(Find("Rival1").GetComponent<Rigidbody>().useGravity);
        Run("wait 0.2");
        Assert.True(Find("Rival1").GetComponent<Rigidbody>().useGravity);
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCash"));
        // A further hit on the wrecked rival pays nothing more.
        Run("wait 0.5", "hit Rival1 Kart", "wait 2.1");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void InRaceButtons()
    {
        // Control mode 0, the arrows.
        Race(1, 0);
        // Pause shows its panel, hides the kart controls, stops time and shows an offer ad.
        Run("wait 1.5", "tap OnButtonPause");
        Assert.True(Active("PausePanel"));
        Assert.False(Active("KartControls"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("StartApp: no offer ad shown", log.ToString());
        // After resuming, the arrow controls return within 1.3 s. Escape pauses again.
        Run("tap OnButtonResumeLevel", "wait 1.3");
        Assert.False(Active("PausePanel"));
        Assert.True(Active("ArrowLeft") && Active("ArrowRight") && Active("KartControls"));
        Run("key Escape");
        Assert.True(Active("PausePanel"));
        Run("tap OnButtonResumeLevel");

        Run("tap OnBtnLightPress");
        Assert.True(Active("Lights"));
        Run("tap OnBtnLightPress");
        Assert.False(Active("Lights"));

        // Restart clears the checkpoint count and refills health, checked a frame after the
        // reload.
        Run("enter Kart CheckPoint1", "hit Kart Obstacle", "tap OnButtonRestartLevel", "wait 0.1");
        Assert.Equal("0 / 1", Text("CheckPointsText"));
        Assert.Equal(1, Fill("HealthBar"));

        // Next level raises LevelNo from 1 up to 5, reloading GamePlay each time. Past 5 it goes
        // to level selection instead.
        for (int level = 2; level <= 5; level++)
        {
            Run("tap OnButtonNextLevel");
            Assert.Equal(level, PlayerPrefs.GetInt("LevelNo"));
            Assert.Equal("GamePlay", Application.loadedLevelName);
        }
        Run("tap OnButtonNextLevel");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Run("tap OnBtnLevel1", "tap OnButtonMainMenu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void TimeLimitAndReward()
    {
        Race(1, 2);
        Run("wait 1.5");
        float left = TimeController.timeToCompleteLevel;
        // A time reward before the limit runs out changes nothing. 1.5 s into the race, 58 to 59 s
        // remain.
        adsController.instance.onRewardedVideoFinished(1, "time");
        Assert.Equal(left, TimeController.timeToCompleteLevel);
        Assert.InRange(left, 58f, 59f);

        // With 1 s left, 1.1 s of waiting ends the time: the reward panel shows, controls hide,
        // time stops and the kart stays frozen.
        TimeController.timeToCompleteLevel = 1;
        Run("wait 1.1");
        Assert.True(TimeController.isTimeOver);
        Assert.True(Active("RewardPanel"));
        Assert.False(Active("KartControls"));
        Assert.Equal(0, Time.timeScale);
        Vector3 frozen = At("Kart");
        Run("wait 1");
        Assert.Equal(frozen.z, At("Kart").z);

        // A time reward after running out sets 50 s and closes the panel. Controls return 1.3 s
        // later and the kart moves again.
        adsController.instance.onRewardedVideoFinished(1, "time");
        Assert.Equal(50, TimeController.timeToCompleteLevel);
        Assert.False(TimeController.isTimeOver || Active("RewardPanel"));
        Run("wait 1.3");
        Assert.True(Active("KartControls"));
        Assert.True(At("Kart").z > frozen.z);
    }

    [Fact]
    public void Ads()
    {
        // The native ad panel hides outside the menu, and CanvasBCPanel hides on level selection,
        // where the interstitial shows.
        Run("tap OnBtnPlay");
        Assert.False(Active("NativeAdPanel"));
        Run("tap OnBtnNext");
        Assert.False(Active("CanvasBCPanel"));
        Assert.True(Active("BackfillInterstitial"));
        Run("tap OnBtnBack", "tap OnBtnBack");
        Assert.True(Active("NativeAdPanel"));
        // Returning to the menu shows the banner again, two times in all, while Appodeal is
        // initialized only once. The single adsController is also the rewarded video listener.
        Assert.Equal(1, Count("Appodeal initialized."));
        Assert.Equal(2, Count("Show Banner function called."));
        Assert.Same(adsController.instance, Object.FindObjectOfType<adsController>());
        Assert.Same(adsController.instance, AppodealAds.Unity.Api.Appodeal.rewardedVideoListener);
    }

    [Fact]
    public void Visuals()
    {
        // Each second the menu showcase turns the bus 25 degrees and moves the car 1.8 units in x.
        // The camera moves toward +x and looks within 5 degrees of a point 1 unit above the bus.
        Vector3 camera = At("MenuCamera"), bus = At("ShowcaseBus"), car = At("MenuCar");
        float turned = Find("ShowcaseBus").transform.eulerAngles.y;
        Run("wait 1");
        Assert.Equal(turned + 25, Find("ShowcaseBus").transform.eulerAngles.y, 3);
        Assert.Equal(car.x + 1.8f, At("MenuCar").x, 3);
        Vector3 moved = At("MenuCamera");
        Assert.True(moved.x > camera.x);
        Vector3 toBus = new Vector3(bus.x, bus.y + 1, bus.z) - moved;
        Assert.InRange(Vector3.Angle(Find("MenuCamera").transform.forward, toBus), 0f, 5f);

        // BusNo 2 picks the third bus material, Bus3.
        PlayerPrefs.SetInt("BusNo", 2);
        Race(1, 2);
        Assert.Equal("Bus3", Find("BusMesh").GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void PersistentObjects()
    {
        GameFlagsManager flags = GameFlagsManager.Instance;
        GameObject canvas = GameObject.FindWithTag("CanvasInstantiate");
        // After a round through every scene and back, there is one of each object. The flags
        // manager and the tagged canvas are still the same objects as at boot.
        Run("tap OnBtnPlay", "tap OnBtnBack", "tap OnBtnPlay", "tap OnBtnNext", "tap OnBtnLevel1", "tap OnButtonMainMenu");
        Assert.Single(Object.FindObjectsOfType<GameFlagsManager>());
        Assert.Same(flags, GameFlagsManager.Instance);
        Assert.Single(Object.FindObjectsOfType<JsonIntAds>());
        Assert.Same(canvas, GameObject.FindWithTag("CanvasInstantiate"));
    }

    [Fact]
    public void RankingRules()
    {
        Race(1, 2);
        Run("wait 1.5");
        LapManager kart = Find("Kart").GetComponent<LapManager>(), rival = Find("Rival1").GetComponent<LapManager>();
        LapManager[] both = { kart, rival };
        // Ranks come back in the order given, with 1 as best. Kart on lap 1 against rival on lap 0
        // puts the kart first.
        kart.CurrentLap = 1;
        Assert.Equal(new[] { 1, 2 }, both.Select(l => l.CompareDistanceToOthers(both)));
        kart.CurrentLap = 0;
        // At equal laps, the higher waypoint number leads.
        rival.CurrentWaypointnumber = 2;
        Assert.Equal(new[] { 2, 1 }, both.Select(l => l.CompareDistanceToOthers(both)));
        // When lap, waypoint and position all tie, both get rank 2.
        rival.CurrentWaypointnumber = kart.CurrentWaypointnumber;
        rival.transform.position = kart.transform.position;
        Assert.Equal(new[] { 2, 2 }, both.Select(l => l.CompareDistanceToOthers(both)));

        // The kart reaches the line of its last lap while a rival is a lap ahead: no win.
        rival.CurrentLap = 1;
        // With waypoint 5 passed and standing on Waypoint6, the kart completes its lap within one
        // short wait and reaches lap 1.
        kart.CurrentWaypointnumber = 5;
        kart.transform.position = At("Waypoint6");
        Run("wait 0.02");
        Assert.Equal(1, kart.CurrentLap);
        Assert.True(Active("FailPanel"));
        Assert.False(Active("WinPanel"));
    }
}
