/*
 * Checks the menu scenes: splash timing and first-start defaults, the intro music and buttons,
 * back-button routing, chapter and level unlocking, random tip texts and stored settings. Each
 * test builds only the objects it needs, loads scene names through SceneManager and reads the
 * outcome from Application.loadedLevelName, PlayerPrefs and Host.Calls.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void FirstStartPicksDefaultsShowsLogoAndTaglineAndLoadsIntroAt4Seconds()
    {
        var splash = SplashScene();
        // The logo turns on between 0.8 and 0.82 s, and the tagline by 1.32 s.
        Host.Run(0.8f);
        Assert.False(splash.Logo.activeSelf);
        Host.Run(0.02f);
        Assert.True(splash.Logo.activeSelf);
        Assert.False(splash.Tagline.activeSelf);
        Host.Run(0.5f);
        Assert.True(splash.Tagline.activeSelf);
        // Unset settings read as sound off (see SettingsReadBack), so the first start itself turns
        // sound on, keeps the SteeringLeft default and counts the first play.
        Assert.True(Game.IsSoundEnabled);
        Assert.Equal(ControlScheme.SteeringLeft, Game.CurrentControls);
        Assert.Equal(1, Game.GamePlayCount);

        // This brings the total to 4.0 s with no scene loaded yet; the intro loads on the frames
        // up to 4.02 s.
        Host.Run(2.68f);
        Assert.Equal("", Application.loadedLevelName);
        Host.Run(0.02f);
        Assert.Equal("02 Intro", Application.loadedLevelName);
        Assert.Contains("GoogleAnalytics.LogEvent Started/Game//0", Host.Calls);
        Assert.NotNull(GameObject.Find("BackbuttonManager"));

        // A later start keeps the saved choices.
        Game.IsSoundEnabled = false;
        Game.CurrentControls = ControlScheme.ArrowsRight;
        SplashScene();
        Host.Frame();
        Assert.False(Game.IsSoundEnabled);
        Assert.Equal(ControlScheme.ArrowsRight, Game.CurrentControls);
        Assert.Equal(2, Game.GamePlayCount);
    }

    [Fact]
    public void IntroPlaysMusicFromItsPauseTimeKeepsItOnPlayAndQuitsOnClose()
    {
        Game.IsSoundEnabled = true;
        // Starting from a saved pause time of 2 s, 1 s of play makes the Play button save 3 s as
        // the new pause time.
        Intro.IntroAudioPauseTime = 2f;
        var music = IntroScene();
        Host.Run(1f);
        Assert.True(music.isPlaying);
        music.SendMessage("OnCloseClicked");
        Assert.Contains("Application.Quit", Host.Calls);
        music.SendMessage("OnPlayClicked");
        Assert.Equal(3f, Intro.IntroAudioPauseTime, 3);
        Assert.Equal("03 ChapterSelection", Application.loadedLevelName);

        Game.IsSoundEnabled = false;
        music = IntroScene();
        Host.Frame();
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void BackButtonRoutesBySceneOncePerArming()
    {
        Make<BackbuttonManager>("BackbuttonManager");
        Host.Frame();
        // Each row sets the scene and mode, re-arms the flag by hand and expects Escape to load
        // the parent screen: the win and lose screens go to their mode's level select, a level
        // select goes to chapters, and chapters go to the intro.
        foreach (var (scene, parking, expected) in new[] { ("04 WinScreen", true, "03_1 LevelSelect"),
            ("05 LoseScreen", false, "03_2 LevelSelect"), ("03_2 LevelSelect", false, "03 ChapterSelection"),
            ("03 ChapterSelection", true, "02 Intro") })
        {
            SceneManager.LoadScene(scene);
            ChapterSelection.isParkingLevel = parking;
            BackbuttonManager.isBackPressed = false;
            Host.PressKey(KeyCode.Escape);
            Host.Run(0.04f);
            Assert.Equal(expected, Application.loadedLevelName);
        }
        // Latched: ignored until the intro's objects re-arm it, then the intro closes.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        // Escape before these objects exist records no quit.
        Make("Intro").AddComponent<Intro>().gameObject.AddComponent<AudioSource>();
        Host.Frame();
        Assert.DoesNotContain("Application.Quit", Host.Calls);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Contains("Application.Quit", Host.Calls);
    }

    /// <summary>
    /// Builds the chapter screen with a shared UDServices, showing the top banner and arming the
    /// back flag first, so the asserts prove the screen's start clears both.
    /// </summary>
    ChapterSelection ChapterScene()
    {
        Services();
        Host.Frame();
        UDServices.ShowBannerTop();
        SceneManager.LoadScene("03 ChapterSelection");
        var chapters = Make<ChapterSelection>("Chapter Selection");
        chapters.RacingLock = Make("Racing Lock");
        chapters.RacingIcon = Make<tk2dButton>("Racing Icon").gameObject;
        BackbuttonManager.isBackPressed = true;
        Host.Frame();
        Assert.False(UDServices.BannerTop.IsShown);
        Assert.False(BackbuttonManager.isBackPressed);
        return chapters;
    }

    [Fact]
    public void ChapterSelectionKeepsSpeedLockedUntilLevel20HasStars()
    {
        var chapters = ChapterScene();
        // Without stars on parking level 20, the lock stays and Speed loads nothing, while Play
        // selects parking mode.
        Assert.True(chapters.RacingLock.activeSelf);
        chapters.SendMessage("OnSpeedClicked");
        Assert.Equal("03 ChapterSelection", Application.loadedLevelName);
        chapters.SendMessage("OnPlayClicked");
        Assert.True(ChapterSelection.isParkingLevel);
        Assert.Equal("03_1 LevelSelect", Application.loadedLevelName);

        // One star on level 20 unlocks speed mode and gives the icon's button a target scale of
        // 1.1.
        PlayerPrefs.SetInt("LEVEL_STARS_20", 1);
        chapters = ChapterScene();
        Assert.False(chapters.RacingLock.activeSelf);
        Assert.Equal(1.1f, chapters.RacingIcon.GetComponent<tk2dButton>().targetScale);
        chapters.SendMessage("OnSpeedClicked");
        Assert.False(ChapterSelection.isParkingLevel);
        Assert.Equal("03_2 LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void LevelButtonLoadsOnlyALevelUnlockedInItsModeAndStarsKeepTheBest()
    {
        ChapterSelection.isParkingLevel = true;
        // SaveStars keeps the best result, so saving 1 after 2 leaves 2.
        ScoreManager.SaveStars(4, 2);
        ScoreManager.SaveStars(4, 1);
        Assert.Equal(2, PlayerPrefs.GetInt("LEVEL_STARS_4"));
        ChapterSelection.isParkingLevel = false;
        SceneManager.LoadScene("03_2 LevelSelect");
        var fifth = Make<LevelButton>("5");
        fifth.Number = 5;
        BackbuttonManager.isBackPressed = true;
        Host.Frame();
        Assert.False(BackbuttonManager.isBackPressed);
        // Speed level 5 stays locked while only parking level 4 has stars; stars on speed level 4,
        // saved while the mode is speed, unlock it.
        fifth.SendMessage("OnClick");
        Assert.Equal("03_2 LevelSelect", Application.loadedLevelName);
        ScoreManager.SaveStars(4, 1);
        fifth.SendMessage("OnClick");
        Assert.Equal(5, Level.Number);
        Assert.Equal("Speed_5", Application.loadedLevelName);

        ChapterSelection.isParkingLevel = true;
        var first = Make<LevelButton>("1");
        first.Number = 1;
        first.SendMessage("OnClick");
        Assert.Equal("Level_1", Application.loadedLevelName);
    }

    [Fact]
    public void TipsAndWinLinesPickEachOfTheirLines()
    {
        // A fixed seed and 200 draws each make the test repeatable, and it expects exactly 7
        // different tips and 10 different win lines.
        UnityEngine.Random.InitState(1);
        var tips = Enumerable.Range(0, 200).Select(i => Make<tk2dTextMesh>("Tip")).ToList();
        var lines = Enumerable.Range(0, 200).Select(i => Make<tk2dTextMesh>("Win Line")).ToList();
        tips.ForEach(t => t.gameObject.AddComponent<ChapterTips>());
        lines.ForEach(t => t.gameObject.AddComponent<WinText>());
        Host.Frame();
        Assert.Equal(7, tips.Select(t => t.text).Distinct().Count());
        Assert.Equal(10, lines.Select(t => t.text).Distinct().Count());
    }

    [Fact]
    public void SettingsReadBackAndReadAsDefaultsWhenUnset()
    {
        Assert.Equal(ControlScheme.SteeringLeft, Game.CurrentControls);
        Assert.False(Game.IsSoundEnabled || Game.IsNewCameraTried);
        Game.CurrentControls = ControlScheme.SteeringRight;
        Game.IsSoundEnabled = true;
        // TotalScore is the distance covered with the fraction dropped: 12.5 gives 12.
        Game.TotalDistanceCovered = 12.5f;
        Assert.Equal(ControlScheme.SteeringRight, Game.CurrentControls);
        Assert.True(Game.IsSoundEnabled);
        Assert.Equal(12, ScoreManager.TotalScore);
    }
}
