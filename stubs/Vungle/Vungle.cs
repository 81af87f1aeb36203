// Stand-in for the Vungle video ad plug-in: init makes an ad available; playing it is kept in
// Host.Calls and raises onAdFinishedEvent as a completed view.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs
{
    public bool IsCompletedView { get; set; }
}

public static class Vungle
{
    static bool available;

    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    public static void init(string androidAppId, string iosAppId, string windowsAppId) { available = true; }

    public static bool isAdvertAvailable() => available;

    public static void playAdWithOptions(Dictionary<string, object> options)
    {
        Host.Call("Vungle.playAdWithOptions");
        onAdFinishedEvent?.Invoke(new AdFinishedEventArgs { IsCompletedView = true });
    }

    internal static void Reset()
    {
        available = false;
        onAdFinishedEvent = null;
    }
}
