// Stand-in for Google Analytics for Unity: the session and each event are kept in Host.Calls.
using UnityEngine;

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public void StartSession() => Host.Call("GoogleAnalytics.StartSession");

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) =>
        Host.Call("GoogleAnalytics.LogEvent " + eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value);
}
