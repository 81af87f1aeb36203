// Stand-in for Unity Ads: Initialize makes it ready; Show is kept in Host.Calls and reports
// Result, finished unless a test sets it.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool ready;

        public static ShowResult Result = ShowResult.Finished;

        public static void Initialize(string gameId) { ready = true; }

        public static bool IsReady() => ready;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Host.Call("Advertisement.Show " + placementId);
            showOptions.resultCallback(Result);
        }

        internal static void Reset()
        {
            ready = false;
            Result = ShowResult.Finished;
        }
    }
}
