using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void FirstStartPicksDefaultsShowsLogoAndTaglineAndLoadsIntroAt4Seconds()
    {
        var splash = SplashScene();
        Host.Run(0.8f);
        Assert.False(splash.Logo.activeSelf);
        Host.Run(0.02f);
        Assert.True(splash.Logo.activeSelf);
        Assert.False(splash.Tagline.activeSelf);
        Host.Run(0.5f);
        Assert.True(splash.Tagline.activeSelf);
        Assert.True(Game.IsSoundEnabled);
        Assert.Equal(ControlScheme.SteeringLeft, Game.CurrentControls);
        Assert.Equal(1, Game.GamePlayCount);

        Host.Run(2.68f);
        Assert.Equal("", Application.loadedLevelName);
        Host.Run(0.02f);
        Assert.Equal("02 Intro", Application.loadedLevelName);
        Assert.Contains("GoogleAnalytics.LogEvent Started/Game//0", Host.Calls);
        Assert.NotNull(GameObject.Find("UDServices"));
        Assert.NotNull(GameObject.Find("BackbuttonManager"));
    }

    [Fact]
    public void LaterStartKeepsSavedChoices()
    {
        Game.GamePlayCount = 3;
        Game.CurrentControls = ControlScheme.ArrowsRight;
        SplashScene();
        Host.Frame();
        Assert.False(Game.IsSoundEnabled);
        Assert.Equal(ControlScheme.ArrowsRight, Game.CurrentControls);
        Assert.Equal(4, Game.GamePlayCount);
    }
}
