using UnityEngine;
using Xunit;

// The engine's state is one per process, as in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh host and builds its scene's objects as the scene file would.
/// </summary>
public abstract class HostTest
{
    protected HostTest()
    {
        Host.Reset();
        BackbuttonManager.isBackPressed = false;
    }

    protected static GameObject Make(string name, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    protected static T Make<T>(string name, bool active = true) where T : Component, new() =>
        Make(name, active).AddComponent<T>();

    /// <summary>Scene "01 Splash": Splash with its hidden logo and tagline, UDServices and BackbuttonManager.</summary>
    protected static Splash SplashScene()
    {
        var splash = Make<Splash>("Splash");
        splash.Logo = Make("Logo", false);
        splash.Tagline = Make("Tagline", false);
        Make<UDServices>("UDServices");
        Make<BackbuttonManager>("BackbuttonManager");
        return splash;
    }
}
