/*
 * Gives every test a base that resets the simulated engine and the game's static state, builds
 * scenes out of bare GameObjects with the fields the scripts need, and offers helpers to step
 * simulated time, fix the random draws and count recorded platform calls.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is one per process, as in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest
{
    /// <summary>
    /// Touch points in screen space; each x matches a HUD button collider LevelScene places on
    /// layers 9, 10, 11, 15 and 16 for brake, accelerate, reverse, left and right.
    /// </summary>
    protected static readonly Vector2 Brake = new Vector2(90, 0), Accelerate = new Vector2(100, 0),
        Reverse = new Vector2(110, 0), Left = new Vector2(150, 0), Right = new Vector2(160, 0);

    /// <summary>
    /// xUnit builds a new instance per test, so this runs before each one; static fields of game
    /// classes outlive a test and are reset here alongside Host.Reset.
    /// </summary>
    protected HostTest()
    {
        Host.Reset();
        BackbuttonManager.isBackPressed = false;
        UDServices.CallbackFunction = string.Empty;
        Intro.InterstitialInterval = 0;
        RateUsManager.Counter = 0;
        HUD.Horizontal = 0;
    }

    protected static GameObject Make(string name, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    protected static T Make<T>(string name, bool active = true) where T : Component, new() =>
        Make(name, active).AddComponent<T>();

    /// <summary>
    /// Steps frames until Time.time is within 0.001 of the target, then runs one frame more, so the
    /// asserted state includes a frame at or after that time; the tolerance absorbs float sums of
    /// frame times.
    /// </summary>
    protected static void Until(float time)
    {
        while (Time.time < time - 0.001f)
            Host.Frame();
        Host.Frame();
    }

    /// <summary>
    /// Tries seeds 1, 2 and so on until the probe's draws match, then seeds again with that value,
    /// because the probe used up the draws the game is meant to make.
    /// </summary>
    protected static void Seed(Func<bool> draws)
    {
        int seed = 0;
        do
            UnityEngine.Random.InitState(++seed);
        while (!draws());
        UnityEngine.Random.InitState(seed);
    }

    /// <summary>
    /// Counts recorded calls that start with the prefix, so "Vungle" also counts
    /// "Vungle.playAdWithOptions".
    /// </summary>
    protected static int Shown(string call) => Host.Calls.Count(c => c.StartsWith(call));

    protected static Splash SplashScene()
    {
        var splash = Make<Splash>("Splash");
        splash.Logo = Make("Logo", false);
        splash.Tagline = Make("Tagline", false);
        Services();
        Make<BackbuttonManager>("BackbuttonManager");
        return splash;
    }

    protected static void Services()
    {
        // Keeps a single UDServices object when a test builds more than one scene, as ChapterScene
        // and the HP test do.
        if (GameObject.Find("UDServices") == null)
            Make<UDServices>("UDServices");
    }

    protected static AudioSource IntroScene()
    {
        SceneManager.LoadScene("02 Intro");
        var intro = Make("Intro");
        intro.AddComponent<Intro>();
        return intro.AddComponent<AudioSource>();
    }

    protected class LevelObjects
    {
        public Level Level;
        public HUD Hud;
        public Vehicle Car;
        public GameObject Cockpit;
    }

    protected static LevelObjects LevelScene(bool parking, int number = 4, int laps = 1, int time = 30)
    {
        ChapterSelection.isParkingLevel = parking;
        Level.Number = number;
        // Loading the scene name first makes Application.loadedLevelName read Level_N or Speed_N,
        // which the retry and win tests compare against.
        SceneManager.LoadScene((parking ? "Level_" : "Speed_") + number);
        Services();
        var car = Make<Vehicle>("Car");
        car.tag = "Player";
        car.FX_Bang = Make("FX_Bang", false);
        car.tailLights = new[] { Make<Light>("Tail L"), Make<Light>("Tail R") };
        car.gameObject.AddComponent<Rigidbody>();
        car.gameObject.AddComponent<BoxCollider>();
        car.gameObject.AddComponent<CarController>();
        var level = Make<Level>("Level");
        level.LevelTime = time;
        // Star thresholds in seconds left: 20 for three stars and 10 for two, which the speed-win
        // cases check.
        level.TimeFor3Star = 20;
        level.TimeFor2Star = 10;
        level.Laps = laps;
        level.RearCamera = Make("Rear Camera");
        level.Car = car.gameObject;
        var main = Make<Camera>("Main Camera");
        main.tag = "MainCamera";
        main.gameObject.AddComponent<CamSmoothFollow>().target = car.transform;

        var hud = Make<HUD>("HUD(Clone)");
        hud.hudCamera = Make<Camera>("HUD Camera");
        hud.hudCamera.transform.position = new Vector3(0, 0, -10);
        // Each control is a BoxCollider 8 by 8 units centred on (x, 0) on its layer, so each touch
        // constant lands inside exactly one button.
        foreach (var (layer, x) in new[] { (9, 90), (10, 100), (11, 110), (15, 150), (16, 160) })
        {
            var button = Make<BoxCollider>("Button " + layer);
            button.gameObject.layer = layer;
            button.transform.position = new Vector3(x, 0, 0);
            button.size = new Vector3(8, 8, 1);
        }
        hud.lblHP = Make<tk2dTextMesh>("HP");
        hud.NewText = Make<tk2dTextMesh>("New");
        hud.lblLevelNum = Make<tk2dTextMesh>("Level Number");
        hud.LevelTime = Make<tk2dTextMesh>("Time");
        hud.txtLapNumber = Make<tk2dTextMesh>("Lap");
        hud.Countdown = Make<tk2dSprite>("Countdown");
        hud.hps = new[] { Make<tk2dSprite>("Heart 1"), Make<tk2dSprite>("Heart 2"), Make<tk2dSprite>("Heart 3") };
        hud.BtnSound = Make<tk2dSprite>("Sound").gameObject;
        hud.HealthPanel = Make("Health Panel");
        hud.Bang1 = Make("Bang 1", false);
        hud.Bang2 = Make("Bang 2", false);
        hud.RevivePopup = Make("Revive", false);
        hud.pauseScreen = Make("Pause Screen", false).transform;
        hud.controlsScreen = Make("Controls Screen", false).transform;
        hud.leftSteeringControls = new[] { Make("Steering Left").transform };
        hud.rightSteeringControls = new[] { Make("Steering Right").transform };
        hud.leftArrowControls = new[] { Make("Arrows Left").transform };
        hud.rightArrowControls = new[] { Make("Arrows Right").transform };
        hud.LapPanel = Make("Lap Panel").transform;
        hud.TimePanel = Make("Time Panel").transform;
        return new LevelObjects { Level = level, Hud = hud, Car = car, Cockpit = Make("Cockpit Camera") };
    }

    /// <summary>
    /// Reports whether each scheme's first control is active, in the order steering left, steering
    /// right, arrows left, arrows right.
    /// </summary>
    protected static bool[] Schemes(HUD hud) => new[] { hud.leftSteeringControls, hud.rightSteeringControls,
        hud.leftArrowControls, hud.rightArrowControls }.Select(c => c[0].gameObject.activeSelf).ToArray();

    /// <summary>
    /// Builds the win screen with hidden stars and hidden rate-us and game-over panels, plus a Next
    /// button with an arrow child and EnableIfNextLevelIsUnlocked.
    /// </summary>
    protected static WinScreen WinScene()
    {
        SceneManager.LoadScene("04 WinScreen");
        Services();
        var win = Make<WinScreen>("WinScreen");
        win.gameObject.AddComponent<AudioSource>();
        win.stars = new[] { Make("Star 1", false).transform, Make("Star 2", false).transform, Make("Star 3", false).transform };
        win.RateUsScreen = Make("Rate Us", false);
        win.GameOverScreen = Make("Game Over", false);
        win.FinalScore = Make<tk2dTextMesh>("Score").transform;
        win.lblTotalDistance = Make<tk2dTextMesh>("Total Distance");
        var next = Make<tk2dSprite>("Next");
        next.gameObject.AddComponent<tk2dButton>();
        next.gameObject.AddComponent<EnableIfNextLevelIsUnlocked>();
        Make<tk2dSprite>("Next Arrow").transform.parent = next.transform;
        return win;
    }
}
