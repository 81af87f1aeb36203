// The start of the game: does the engine's part for the first scene and no more. It makes the splash
// scene's objects as the scene file would, runs the host loop a little past 4 seconds, and prints
// what happened.
using System;
using UnityEngine;

var logo = new GameObject("Logo");
logo.SetActive(false);
var tagline = new GameObject("Tagline");
tagline.SetActive(false);
var splash = new GameObject("Splash").AddComponent<Splash>();
splash.Logo = logo;
splash.Tagline = tagline;
new GameObject("UDServices").AddComponent<UDServices>();
new GameObject("BackbuttonManager").AddComponent<BackbuttonManager>();

bool logoShown = false, taglineShown = false;
while (Time.time < 4.1f)
{
    string frameTime = Time.time.ToString("F2") + " s";
    Host.Frame();
    if (!logoShown && logo.activeSelf)
        Console.WriteLine("logo shows at " + frameTime);
    if (!taglineShown && tagline.activeSelf)
        Console.WriteLine("tagline shows at " + frameTime);
    logoShown |= logo.activeSelf;
    taglineShown |= tagline.activeSelf;
}

Console.WriteLine("sound enabled: " + Game.IsSoundEnabled + ", controls: " + Game.CurrentControls + ", play count: " + Game.GamePlayCount);
foreach (var call in Host.Calls)
    if (call.StartsWith("GoogleAnalytics.LogEvent"))
        Console.WriteLine("analytics event: " + call);
Console.WriteLine("scene loaded: " + Application.loadedLevelName);
