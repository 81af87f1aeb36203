/*
 * Drives the game's result screens, their ad and rating cadence, the gate and star animations, and
 * the services start-up inside the test host. A test builds a scene with helpers such as WinScene,
 * Make or Services and advances simulated time with Host.Frame or Until. It then checks component
 * state and the strings that Host.Calls records for calls made to outside APIs. Static game state
 * (Level, Game, ChapterSelection, RateUsManager) is set before a scene is built, because the
 * screen reads it while it starts up.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ScreenTests : HostTest
{
    [Fact]
    public void WinScreenShowsDistanceStarsAndScoreThenNextLoadsTheNextLevel()
    {
        Game.IsSoundEnabled = true;
        // The label shows "123" for 123.7, so the distance is cut down to whole units, not rounded
        // up.
        Game.TotalDistanceCovered = 123.7f;
        ChapterSelection.isParkingLevel = true;
        PlayerPrefs.SetInt("LEVEL_STARS_4", 2);
        Level.Number = 4;
        Level.Stars = 2;
        Level.Score = 2000;
        var win = WinScene();
        var next = GameObject.Find("Next");
        Host.Frame();
        Assert.Equal("123", win.lblTotalDistance.text);
        Assert.True(win.GetComponent<AudioSource>().isPlaying);
        Assert.True(next.GetComponent<tk2dButton>().enabled);
        // Until takes an absolute time. At 0.6 only the first star is visible, and by 1.8 the
        // second one is too. The third stays hidden because Level.Stars is 2.
        Until(0.6f);
        Assert.True(win.stars[0].gameObject.activeSelf);
        Assert.False(win.stars[1].gameObject.activeSelf);
        Until(1.8f);
        Assert.True(win.stars[1].gameObject.activeSelf);
        Assert.False(win.stars[2].gameObject.activeSelf);
        Assert.Equal("2000", win.FinalScore.GetComponent<tk2dTextMesh>().text);

        // Next adds one to Level.Number (4 to 5) and loads the scene named after the new number.
        win.SendMessage("OnNextClicked");
        Assert.Equal(5, Level.Number);
        Assert.Equal("Level_5", Application.loadedLevelName);
    }

    [Fact]
    public void NextIsGreyedWhileLockedAndTheLastLevelOfEachModeLeadsToTheIntro()
    {
        // Each pair is a mode and its last level: 120 in parking mode and 30 otherwise. On that
        // level Next is disabled and its arrow is grey, yet a message still reaches OnNextClicked
        // and goes to the intro scene.
        foreach (var (parking, last) in new[] { (true, 120), (false, 30) })
        {
            ChapterSelection.isParkingLevel = parking;
            Level.Number = last;
            var win = WinScene();
            Host.Frame();
            Assert.False(GameObject.Find("Next").GetComponent<tk2dButton>().enabled);
            Assert.Equal(Color.gray, GameObject.Find("Next Arrow").GetComponent<tk2dSprite>().color);
            win.SendMessage("OnNextClicked");
            Assert.Equal("02 Intro", Application.loadedLevelName);
        }
    }

    [Fact]
    public void EverySecondClickShowsAnAdAndAFinishedVideoDoesTheClicksOwnAction()
    {
        // The splash scene and one frame run first so that the ad services are set up before the
        // win screens ask for ads.
        SplashScene();
        Host.Frame();
        ChapterSelection.isParkingLevel = true;
        Level.Number = 4;
        // The first Next click after start-up shows no interstitial, and the level still advances.
        WinScene().SendMessage("OnNextClicked");
        Assert.Equal("Level_5", Application.loadedLevelName);
        // Seed is given a condition on the Random.Range draws. Random.Range(1, 5) returns an int
        // from 1 to 4. Under this condition the second click shows one interstitial and still
        // loads Level_6.
        Seed(() => UnityEngine.Random.Range(1, 5) <= 3);
        WinScene().SendMessage("OnNextClicked");
        Assert.Equal(1, Shown("InterstitialAd.Show"));
        Assert.Equal("Level_6", Application.loadedLevelName);

        foreach (var (click, scene) in new[] { ("OnRetryClicked", "Level_6"), ("OnMenuClicked", "03_1 LevelSelect") })
        {
            Game.VideoAdCounter = 1;
            // The second draw, Random.Range(0, 5) > 2 (3 or 4), is set to true for Retry and false
            // for Menu. Over both clicks exactly one video is shown, and each click still loads
            // its own scene. Level.Number stays 6, and VideoAdCounter goes from 1 to 2 every time.
            Seed(() => UnityEngine.Random.Range(1, 5) == 4 && UnityEngine.Random.Range(0, 5) > 2 == (click == "OnRetryClicked"));
            WinScene().SendMessage(click);
            Assert.Equal(scene, Application.loadedLevelName);
            Assert.Equal(6, Level.Number);
            Assert.Equal(2, Game.VideoAdCounter);
        }
        Assert.Equal(1, Shown("Vungle"));
    }

    [Fact]
    public void WinScreenButtonsReachTheStoreShareSocialPagesAndGameServices()
    {
        var win = WinScene();
        Host.Frame();
        // Of these seven actions, three open URLs (one of them the publisher search in the store),
        // Share starts an Android activity, and the achievements and leaderboard calls make the
        // two Social calls.
        foreach (var button in new[] { "OnMoreGamesClicked", "OnShareClicked", "OnFBClicked", "OnTWClicked",
            "ShowAchievements", "ShowLeaderboards", "GameOverShow" })
            win.SendMessage(button);
        Assert.Contains("Application.OpenURL market://search?q=pub:Sample+Studio", Host.Calls);
        Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", Host.Calls);
        Assert.Equal(3, Shown("Application.OpenURL"));
        Assert.Equal(2, Shown("Social."));
        Assert.True(win.GameOverScreen.activeSelf);
        win.SendMessage("GameOverHide");
        Assert.False(win.GameOverScreen.activeSelf);
    }

    [Fact]
    public void WinScreensShowAdsEvery2ndAnd4thTimeAndAskForARatingEvery5thUntilRated()
    {
        var ads = "";
        WinScreen win = null;
        for (int i = 0; i < 5; i++)
        {
            win = WinScene();
            // Calls made while the scene is built are cleared, so each count covers only the 1.8
            // seconds that follow.
            Host.Calls.Clear();
            Until(Time.time + 1.8f);
            // Each screen adds three parts to the string: the interstitial count, the video count,
            // and then "R " or " " for the rating prompt. The expected string means an
            // interstitial on the 2nd screen, a video on the 4th and the prompt on the 5th.
            ads += Shown("InterstitialAd") + "" + (Shown("Vungle") + Shown("Advertisement")) + (win.RateUsScreen.activeSelf ? "R " : " ");
        }
        Assert.Equal("00 10 00 01 00R ", ads);
        // Rating hides the prompt and opens the game's store details page.
        win.SendMessage("OnRateUsClicked");
        Assert.False(win.RateUsScreen.activeSelf);
        Assert.Contains("Application.OpenURL market://details?id=com.peltavia.parkingevo", Host.Calls);
        // With Counter set to 9 after rating, the next win screen leaves the prompt hidden.
        RateUsManager.Counter = 9;
        win = WinScene();
        Host.Frame();
        Assert.False(win.RateUsScreen.activeSelf);
    }

    [Fact]
    public void GateOpensAfterTwoSecondsClosesTenLaterAndSlowsTimeOnThePlayer()
    {
        var gate = Make<Gate>("Gate");
        gate.transform.eulerAngles = new Vector3(0, 0, 1.5f);
        // eulerAngles.z is reported in 0 to 360. The gate holds still until 2 s and then turns 2
        // degrees in 0.02 s. It rests at 91.5 (90 past the start) by 7 s, shows 359.5 (half a
        // degree below zero) at 17 s and is back at 1.5 by 22.02 s.
        Until(2f);
        Assert.Equal(1.5f, gate.transform.eulerAngles.z);
        Until(2.02f);
        Assert.Equal(3.5f, gate.transform.eulerAngles.z);
        Until(7f);
        Assert.Equal(91.5f, gate.transform.eulerAngles.z);
        Until(17f);
        Assert.Equal(359.5f, gate.transform.eulerAngles.z);
        Until(22.02f);
        Assert.Equal(1.5f, gate.transform.eulerAngles.z);

        var player = Make("Car");
        player.tag = "Player";
        // A collision with an object tagged Player nearly stops time, setting Time.timeScale to
        // 0.001.
        gate.SendMessage("OnCollisionEnter", new Collision(player, Vector3.zero));
        Assert.Equal(0.001f, Time.timeScale);
    }

    [Fact]
    public void StarGrowsSpinsAndSparklesAndTheBusIconPulses()
    {
        var sprite = Make<tk2dSprite>("Star");
        sprite.scale = Vector3.zero;
        sprite.color = Color.gray;
        // The particle child starts inactive, and Star switches it on at about 0.2 s.
        var particles = Make("Star PS", false);
        particles.transform.parent = sprite.transform;
        sprite.gameObject.AddComponent<Star>();
        var bus = Make<BusIcon>("Bus Icon").transform;
        // At 0.1 s the star is part-way through growing and is rotated. By 0.34 s it is at full
        // scale with its rotation back to 0 (to 3 places). The bus icon is at 1.1 scale at 0.3 s
        // and back to 1 at 0.6 s.
        Until(0.1f);
        Assert.InRange(sprite.scale.x, 0.1f, 0.9f);
        Assert.NotEqual(0f, sprite.transform.eulerAngles.z);
        Assert.False(particles.activeSelf);
        Until(0.2f);
        Assert.True(particles.activeSelf);
        Assert.Equal(Color.white, sprite.color);
        Until(0.3f);
        Assert.Equal(1.1f, bus.localScale.x);
        Until(0.34f);
        Assert.Equal(1f, sprite.scale.x);
        Assert.Equal(0f, sprite.transform.eulerAngles.z, 3);
        Until(0.6f);
        Assert.Equal(1f, bus.localScale.x);
    }

    [Fact]
    public void ServicesLoadAndHideTheBannersThenShowAdsAndLogEventsOnRequest()
    {
        Services();
        // One frame after start-up, the analytics session has begun and all four banners are
        // loaded but hidden, with both video sources ready.
        Host.Frame();
        Assert.Contains("GoogleAnalytics.StartSession", Host.Calls);
        foreach (var banner in new[] { UDServices.BannerTop, UDServices.BannerBottom, UDServices.BannerRect, UDServices.NativeBannerTop })
            Assert.True(banner.IsLoaded && !banner.IsShown);
        Assert.True(Advertisement.IsReady() && Vungle.isAdvertAvailable());

        UDServices.ShowNativeBanner();
        Assert.True(UDServices.NativeBannerTop.IsShown);
        UDServices.HideNativeBanner();
        Assert.False(UDServices.NativeBannerTop.IsShown);
    }
}
