/*
 * Drives level scenes built by LevelScene through simulated frames, touches, key presses and
 * SendMessage calls, then checks the HUD, the car, saved progress and the ad and scene calls kept
 * in Host.Calls. Seconds in the asserts are simulated time since the constructor's reset, advanced
 * only by Host.Frame, Host.Run and Until. Before each rewarded video, Seed fixes the random draws
 * that pick the ad network.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests : HostTest
{
    [Fact]
    public void ParkingLevelStartShowsItsNumberHealthAndOnlyTheSavedControls()
    {
        // Set before the scene is built; ArrowsRight is the last entry in the order Schemes uses,
        // hence the single true at the end.
        Game.CurrentControls = ControlScheme.ArrowsRight;
        var s = LevelScene(parking: true, number: 7);
        Host.Frame();
        Assert.Equal("7", s.Hud.lblLevelNum.text);
        Assert.True(s.Hud.HealthPanel.activeSelf);
        Assert.False(s.Hud.TimePanel.gameObject.activeSelf || s.Hud.LapPanel.gameObject.activeSelf);
        Assert.False(s.Hud.Countdown.gameObject.activeSelf || s.Cockpit.activeSelf);
        Assert.Equal(new[] { false, false, false, true }, Schemes(s.Hud));
        // Sound starts disabled, which shows sprite Btn_Sound1 with a muted listener, the same
        // pair checked after turning sound off.
        Assert.Equal("Btn_Sound1", s.Hud.BtnSound.GetComponent<tk2dSprite>().spriteName);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(s.Hud.NewText.gameObject.activeSelf);
    }

    [Fact]
    public void TouchesDriveTheCarAndLightTheTailLights()
    {
        // The default scheme is the steering wheel, so a released Left touch keeps Horizontal at
        // -1 instead of decaying as the arrows do.
        var s = LevelScene(true);
        Light tail = s.Car.tailLights[0];
        var body = s.Car.GetComponent<Rigidbody>();
        Host.Touches.Add(Accelerate);
        Host.Run(1f);
        Assert.True(s.Car.transform.position.z > 1f);
        Assert.True(Game.TotalDistanceCovered > 0f);
        Host.Touches[0] = Left;
        Host.Run(0.1f);
        Host.Touches.Clear();
        Host.Frame();
        Assert.Equal(-1f, HUD.Horizontal);
        Assert.True(s.Car.transform.eulerAngles.y > 180f);
        Host.Run(10f);
        // By now the heading has settled: two more seconds change it by less than the one decimal
        // compared.
        float y = s.Car.transform.eulerAngles.y;
        Host.Run(2f);
        Assert.Equal(y, s.Car.transform.eulerAngles.y, 1);

        Host.Touches.Add(Reverse);
        Host.Run(0.04f);
        Assert.True(s.Car.transform.eulerAngles.y > y);
        Assert.True(tail.enabled);
        Assert.Equal(Color.white, tail.color);
        Host.Touches[0] = Brake;
        Host.Run(0.04f);
        Assert.Equal(Color.red, tail.color);
        Assert.Equal(Vector3.zero, body.velocity);
        Host.Touches.Clear();
        Host.Run(0.04f);
        Assert.False(tail.enabled);

        // Once the level is complete, the Accelerate touch is ignored and the hand brake reads as
        // pressed.
        Level.isLevelComplete = true;
        Host.Touches.Add(Accelerate);
        Host.Frame();
        Assert.False(HUD.IsAccelerating);
        Assert.True(HUD.IsHandBrakePressed);
    }

    [Fact]
    public void CameraButtonCyclesFollowHeightsAndCockpitAndTheCameraTrailsTheCar()
    {
        var s = LevelScene(true);
        Host.Frame();
        var main = Camera.main;
        var follow = main.GetComponent<CamSmoothFollow>();
        // Clicks cycle through follow height 15, the cockpit with the main camera off, then follow
        // height 5; the height is saved in Game.CamHeight.
        s.Hud.SendMessage("OnCamClicked");
        Assert.Equal(15f, follow.height);
        Assert.Equal(15, Game.CamHeight);
        s.Hud.SendMessage("OnCamClicked");
        Assert.True(s.Cockpit.activeSelf);
        Assert.False(main.enabled);
        Assert.True(Game.IsNewCameraTried);
        Assert.False(s.Hud.NewText.gameObject.activeSelf);
        s.Hud.SendMessage("OnCamClicked");
        Assert.False(s.Cockpit.activeSelf);
        Assert.True(main.enabled);
        Assert.Equal(5f, follow.height);

        // The car never moves here, so after 5 s the camera has settled 5 units up and 10 behind
        // the car's starting point.
        Host.Run(5f);
        Assert.Equal(5f, main.transform.position.y, 2);
        Assert.Equal(-10f, main.transform.position.z, 2);
    }

    [Fact]
    public void SpeedLevelCountsDownReleasesTheCarAndRunsTheTimerToTheRevive()
    {
        var s = LevelScene(false, laps: 3, time: 14);
        var car = s.Car.GetComponent<CarController>();
        Host.Frame();
        Assert.Equal("14", s.Hud.LevelTime.text);
        Assert.Equal("1/3", s.Hud.txtLapNumber.text);
        Assert.False(s.Hud.HealthPanel.activeSelf);
        Assert.False(car.enabled);
        // The sprite changes every 0.75 s from 0.5 s on; the car is released when the countdown
        // hides at 3.5 s.
        foreach (var (time, sprite) in new[] { (0.5f, "3"), (1.25f, "2"), (2f, "1"), (2.75f, "Go") })
        {
            Until(time);
            Assert.Equal(sprite, s.Hud.Countdown.spriteName);
        }
        Until(3.5f);
        Assert.False(s.Hud.Countdown.gameObject.activeSelf);
        Assert.True(car.enabled);
        Until(6.5f);
        Assert.Equal("12", s.Hud.LevelTime.text);
        Until(7.5f);
        Assert.Equal(Color.red, s.Hud.LevelTime.color);
        Until(17.4f);
        Assert.False(s.Hud.RevivePopup.activeSelf);
        // The revive popup opens at 17.5 s, the level's 14 seconds after the release at 3.5 s, and
        // not at 17.4.
        Until(17.5f);
        Assert.True(s.Hud.RevivePopup.activeSelf);
        Until(19f);
        Assert.Equal("1", s.Hud.LevelTime.text);

        // A finished rewarded video (Unity Ads first) gives 11 seconds; a skipped one loses the level.
        Seed(() => UnityEngine.Random.Range(0, 5) > 2 && UnityEngine.Random.Range(0, 5) > 2);
        // Seed leaves the generator at the first seed whose first two Range(0, 5) draws both
        // exceed 2, so the handler's first two draws come out the same.
        s.Hud.SendMessage("YesTOwatchVideo");
        Assert.Equal(1, Shown("Advertisement.Show"));
        Host.Frame();
        Assert.Equal("11", s.Hud.LevelTime.text);
        Assert.False(s.Hud.RevivePopup.activeSelf);
        Advertisement.Result = ShowResult.Skipped;
        s.Hud.SendMessage("YesTOwatchVideo");
        Assert.True(Level.isLevelFailed);
    }

    [Fact]
    public void CrossingTheFinishStartsTheNextLapAndTheLastWins()
    {
        var s = LevelScene(false, laps: 3);
        var finish = Make<Finish>("Finish");
        var car = s.Car.GetComponent<Collider>();
        Host.Frame();
        finish.SendMessage("OnTriggerEnter", car);
        Assert.Equal("2/3", s.Hud.txtLapNumber.text);
        finish.SendMessage("OnTriggerEnter", Make<BoxCollider>("Cone"));
        finish.SendMessage("OnTriggerEnter", car);
        Assert.Equal("3/3", s.Hud.txtLapNumber.text);
        Assert.False(Level.isLevelComplete);
        finish.SendMessage("OnTriggerEnter", car);
        Assert.True(Level.isLevelComplete);
    }

    /// <summary>
    /// Collides the car with a new object on the given layer at the given forward speed; the bang
    /// is expected one unit above the contact point (0, 0, 2).
    /// </summary>
    static void Hit(LevelObjects s, int layer = 0, float speed = 1f)
    {
        var wall = Make("Wall");
        wall.layer = layer;
        s.Car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);
        s.Car.SendMessage("OnCollisionEnter", new Collision(wall, new Vector3(0, 0, 2)));
    }

    [Fact]
    public void HitAtSpeedCostsOneHpShowsTheBangAndAtZeroOffersTheRevive()
    {
        var s = LevelScene(true);
        Host.Run(1f);
        // From 3 HP each counted hit removes one, hiding the heart whose index equals the HP left.
        Hit(s);
        Assert.Equal(2, s.Car.HP);
        Assert.Equal("2", s.Hud.lblHP.text);
        Assert.False(s.Hud.hps[2].gameObject.activeSelf);
        Assert.True(s.Car.FX_Bang.activeSelf);
        Assert.Equal(new Vector3(0, 1, 2), s.Car.FX_Bang.transform.position);
        Until(2f);
        Assert.False(s.Car.FX_Bang.activeSelf);
        Hit(s);
        // Half a second apart, both hits count; two hits in one frame count once.
        Host.Run(0.5f);
        Hit(s);
        Assert.True(s.Hud.RevivePopup.activeSelf);
        Assert.False(s.Level.RearCamera.activeSelf);

        // A finished rewarded video (Vungle first) revives with one HP.
        Seed(() => UnityEngine.Random.Range(0, 5) <= 2);
        s.Hud.SendMessage("YesTOwatchVideo");
        Assert.Equal(1, Shown("Vungle"));
        Assert.Equal("1", s.Hud.lblHP.text);
        Assert.False(s.Hud.RevivePopup.activeSelf);
        Host.Run(0.5f);
        Hit(s);
        Assert.Equal("0", s.Hud.lblHP.text);
    }

    [Fact]
    public void GroundCargoQuickRepeatsSlowBumpsAndSpeedLevelsCostNoHp()
    {
        var s = LevelScene(true);
        Host.Run(1f);
        // Ground (13) and cargo (14) layer hits and a bump at 0.2 forward speed cost nothing, so
        // HP stays at 3.
        Hit(s, layer: 13);
        Hit(s, layer: 14);
        Hit(s, speed: 0.2f);
        Assert.Equal(3, s.Car.HP);
        Host.Run(0.5f);
        Hit(s);
        Hit(s);
        Assert.Equal(2, s.Car.HP);

        // In a speed level, a hit at speed 1 still shows the bang, but HP stays at 3.
        s = LevelScene(false);
        Host.Run(1f);
        Hit(s);
        Assert.True(s.Car.FX_Bang.activeSelf);
        Assert.Equal(3, s.Car.HP);
    }

    [Fact]
    public void EscapeInASpeedLevelPausesThenResumeFocusLossAndMenuWork()
    {
        var s = LevelScene(false, 3);
        Make<BackbuttonManager>("BackbuttonManager");
        Host.Frame();
        UDServices.ShowBannerTop();
        // Escape pauses with timeScale 0.001 rather than 0, swaps the top banner for the rectangle
        // one, hides the rear camera and clears the back flag.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(s.Hud.pauseScreen.gameObject.activeSelf);
        Assert.True(UDServices.BannerRect.IsShown);
        Assert.False(UDServices.BannerTop.IsShown);
        Assert.False(s.Level.RearCamera.activeSelf);
        Assert.False(BackbuttonManager.isBackPressed);

        s.Hud.SendMessage("OnResumeClicked");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(s.Hud.pauseScreen.gameObject.activeSelf || UDServices.BannerRect.IsShown);
        Assert.True(UDServices.BannerTop.IsShown && s.Level.RearCamera.activeSelf);
        // Losing focus pauses again; Menu then loads the speed level select at normal speed with
        // one interstitial.
        s.Hud.SendMessage("OnApplicationFocus", false);
        Assert.True(s.Hud.pauseScreen.gameObject.activeSelf);
        s.Hud.SendMessage("OnMenuClicked");
        Assert.Equal("03_2 LevelSelect", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, Shown("InterstitialAd.Show"));
    }

    [Fact]
    public void ControlsScreenSavesTheSchemeArrowsDecayAndSoundToggles()
    {
        Game.IsSoundEnabled = true;
        var s = LevelScene(true);
        Host.Frame();
        // Choosing a scheme saves it, shows only its controls (ArrowsLeft is third in the order
        // Schemes uses) and closes the screen.
        s.Hud.SendMessage("OnControlsClicked");
        Assert.True(s.Hud.controlsScreen.gameObject.activeSelf);
        s.Hud.SendMessage("OnArrowLeftSelected");
        Assert.Equal(ControlScheme.ArrowsLeft, Game.CurrentControls);
        Assert.Equal(new[] { false, false, true, false }, Schemes(s.Hud));
        Assert.False(s.Hud.controlsScreen.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // Arrows let the steering decay; the wheel keeps it (TouchesDriveTheCar...).
        Host.Touches.Add(Right);
        Host.Frame();
        Host.Touches.Clear();
        Host.Frame();
        // One frame of Right and one frame without it leave 0.2835, pinning how fast arrow
        // steering falls back.
        Assert.Equal(0.2835f, HUD.Horizontal, 3);

        s.Hud.SendMessage("OnSoundClicked");
        Assert.False(Game.IsSoundEnabled);
        Assert.Equal("Btn_Sound1", s.Hud.BtnSound.GetComponent<tk2dSprite>().spriteName);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void RetryShowsAnInterstitialEvery2ndAndAVideoEvery4thAndReloadsAtNormalSpeed()
    {
        var s = LevelScene(false, 3);
        Host.Frame();
        Level.isLevelComplete = true;
        var ads = "";
        // Each retry clears Host.Calls, then appends the interstitial count and the video count
        // (Vungle plus Unity Ads); the expected string has an interstitial on retries 2 and 6 and
        // a video on retry 4.
        for (int i = 0; i < 6; i++)
        {
            Host.Calls.Clear();
            s.Hud.SendMessage("OnRetryClicked");
            ads += Shown("InterstitialAd") + "" + (Shown("Vungle") + Shown("Advertisement")) + " ";
        }
        Assert.Equal("00 10 00 01 00 10 ", ads);
        Level.isLevelComplete = false;
        s.Hud.SendMessage("OnPauseClicked");
        s.Hud.SendMessage("OnRetryClicked");
        Assert.Equal("Speed_3", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CarRestingInTheSpotWinsAParkingLevelWithStarsByHpLeft()
    {
        var s = LevelScene(true, 4);
        var spot = Make<Finish>("Parking Spot");
        var debug = Make<DebugLevelFlow>("Debug");
        var car = s.Car.GetComponent<Collider>();
        Host.Run(1f);
        // The cockpit is on when the level is won; winning turns it off and saves height 5.
        s.Hud.SendMessage("OnCamClicked");
        s.Hud.SendMessage("OnCamClicked");
        s.Level.SendMessage("OnVehHit", 2);
        // Still moving at 0.3 inside the spot does not win; at rest it does.
        car.attachedRigidbody.velocity = new Vector3(0, 0, 0.3f);
        spot.SendMessage("OnTriggerStay", car);
        Assert.False(Level.isLevelComplete);
        car.attachedRigidbody.velocity = Vector3.zero;
        spot.SendMessage("OnTriggerStay", car);
        Assert.Equal(2, Level.Stars);
        Assert.Equal(2000, Level.Score);
        Assert.Equal(2, PlayerPrefs.GetInt("LEVEL_STARS_4"));
        Assert.False(s.Cockpit.activeSelf);
        Assert.Equal(5, Game.CamHeight);
        debug.SendMessage("DebugLose");
        Assert.False(Level.isLevelFailed);
        // The win screen loads between 2.9 and 3.1 s after the win.
        Host.Run(2.9f);
        Assert.Equal("Level_4", Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal("04 WinScreen", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(20, 3)]
    [InlineData(10, 2)]
    [InlineData(9, 1)]
    public void SpeedWinGivesStarsBySecondsLeft(int secondsLeft, int stars)
    {
        var s = LevelScene(false, 4);
        var debug = Make<DebugLevelFlow>("Debug");
        Host.Frame();
        // The thresholds from LevelScene are 20 and 10 seconds, and both are inclusive: 20 left
        // gives 3 stars, 10 gives 2 and 9 gives 1; the score is seconds left times 100, so 9 gives
        // 900.
        HUD.LevelTimer = secondsLeft;
        debug.SendMessage("DebugWin");
        Assert.Equal(stars, Level.Stars);
        Assert.Equal(secondsLeft * 100, Level.Score);
        Assert.Equal(stars, PlayerPrefs.GetInt("SPEED_STARS_4"));
        Assert.True(s.Hud.Bang1.activeSelf);
    }

    [Fact]
    public void CargoOnTheGroundLosesTheLevelASecondLaterAndNoWinFollows()
    {
        var s = LevelScene(true);
        var cargo = Make<Goods>("Cargo");
        cargo.gameObject.layer = 14;
        Host.Frame();
        cargo.SendMessage("OnCollisionEnter", new Collision(Make("Wall"), Vector3.zero));
        var ground = Make("Ground");
        ground.layer = 13;
        cargo.SendMessage("OnCollisionEnter", new Collision(ground, Vector3.zero));
        // The loss lands about a second after the ground contact: not yet at 1 s, but by 1.02 s.
        Until(1f);
        Assert.False(Level.isLevelFailed);
        Until(1.02f);
        Assert.True(Level.isLevelFailed);
        Assert.Equal(0, Level.Stars);
        // A win message after the loss is ignored, and the lose screen loads within 3 s.
        s.Level.SendMessage("OnLevelWinMessage");
        Assert.False(Level.isLevelComplete);
        Host.Run(3f);
        Assert.Equal("05 LoseScreen", Application.loadedLevelName);
    }
}
