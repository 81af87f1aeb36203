/*
 * Checks the Tizen ad plug-in's managed wrapper: set-up and tear-down of the library, banner and
 * interstitial life cycles, error codes passed straight back from the library, and how native
 * callback responses are routed to listeners. Each test starts from a new AdProvider on a library
 * that was just initialised. Recorder turns each listener call into a string so that both the
 * order and the content of callbacks can be compared.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Tizen.AdLib;
using Xunit;

/// <summary>
/// The Tizen ad plug-in through AdProvider.Instance and the native stand-in (stubs/adlib).
/// </summary>
public class TizenAdTests
{
    /// <summary>
    /// Opened and closed entries leave out the handle, so only loaded, failed and clicked entries
    /// show which ad a callback belongs to.
    /// </summary>
    class Recorder : BannerAdListener, InterstitialAdListener
    {
        public readonly List<string> Heard = new List<string>();
        public void OnAdLoadSucceeded(IntPtr handle) => Heard.Add("loaded " + handle);
        public void OnAdLoadFailed(IntPtr handle, ErrorType error) => Heard.Add("failed " + handle + " " + error);
        public void OnAdClicked(IntPtr handle) => Heard.Add("clicked " + handle);
        public void OnAdOpened(IntPtr handle) => Heard.Add("opened");
        public void OnAdClosed(IntPtr handle) => Heard.Add("closed");
    }

    const ErrorType Ok = ErrorType.ADLIB_AD_NO_ERROR;
    readonly AdProvider ads;
    readonly Recorder listener = new Recorder();

    public TizenAdTests()
    {
        // A fresh provider on a freshly initialised native library, for every test.
        typeof(AdProvider).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        AdProvider.Plugin_deinitadlib();
        ads = AdProvider.Instance;
        ads.InitAdlib("site", "ns", "url", "conf");
    }

    [Fact]
    public void SetUpTargetsDeinitialisesAndInitialisesAgain()
    {
        ads.SetAge(30);
        ads.SetGender(GenderPreference.ADLIB_GENDER_MALE);
        ads.SetInterests("cars");
        Assert.Equal(Ok, ads.DeinitAdlib());
        // After DeinitAdlib, creating an ad fails with NOT_INITIALIZED until InitAdlib succeeds
        // again.
        Assert.Equal(ErrorType.ADLIB_AD_ADLIB_NOT_INITIALIZED, ads.AddInterstitialAd());
        Assert.Equal(Ok, ads.InitAdlib("site", "ns", "url", "conf"));
        Assert.Equal(Ok, ads.AddInterstitialAd());
        // A listener can be set on a handle that was never created, and deinitialising afterwards
        // still succeeds.
        ads.SetBannerAdListener(new IntPtr(1), listener);
        Assert.Equal(Ok, ads.DeinitAdlib());
    }

    [Fact]
    public void BannerLoadsForItsListenerAndTakesItsSettings()
    {
        Assert.Equal(Ok, ads.AddBannerAd(BannerAdSize.BANNER_AD_SIZE_SMALL, out IntPtr banner));
        Assert.Equal(Ok, ads.SetBannerAdListener(banner, listener));
        Assert.Equal(Ok, ads.BannerAdLoad(banner));
        // Loading reports back before BannerAdLoad returns, so the entry is already there when the
        // assert runs.
        Assert.Equal(new[] { "loaded " + banner }, listener.Heard);

        Assert.Equal(Ok, ads.BannerAdSetPosition(banner, BannerAdPosition.BANNER_AD_POS_BOTTOM_RIGHT));
        Assert.Equal(Ok, ads.BannerAdMove(banner, 10, 20));
        Assert.Equal(Ok, ads.BannerAdSetVisibility(banner, false));
        Assert.Equal(Ok, ads.BannerAdEnableAutoRefresh(banner, true));
        Assert.Equal(Ok, ads.BannerAdSetRefreshInterval(banner, 60));
        Assert.Equal(Ok, ads.BannerAdDestroy(banner));
    }

    [Fact]
    public void InterstitialLoadsThenOpensAndCloses()
    {
        Assert.Equal(Ok, ads.AddInterstitialAd());
        Assert.Equal(Ok, ads.SetInterstitialAdListener(listener));
        // Showing is refused before a load, and again after the ad has been shown and closed, so
        // each load allows one show. The interstitial callbacks carry handle 0.
        Assert.Equal(ErrorType.ADLIB_AD_INVALID_REQUEST, ads.InterstitialAdShow());
        Assert.Equal(Ok, ads.InterstitialAdLoad());
        Assert.Equal(Ok, ads.InterstitialAdShow());
        Assert.Equal(new[] { "loaded 0", "opened", "closed" }, listener.Heard);
        Assert.Equal(ErrorType.ADLIB_AD_INVALID_REQUEST, ads.InterstitialAdShow());
    }

    [Fact]
    public void LibraryErrorsComeBackUnchanged()
    {
        // Size 12, position 7 and refresh interval 0 are rejected as invalid parameters. A
        // destroyed handle is rejected as an invalid handle. Loading an interstitial fails as an
        // invalid request because this test never added one.
        Assert.Equal(ErrorType.ADLIB_AD_INVALID_PARAMETERS, ads.AddBannerAd((BannerAdSize)12, out _));
        ads.AddBannerAd(BannerAdSize.BANNER_AD_SIZE_BIG, out IntPtr banner);
        Assert.Equal(ErrorType.ADLIB_AD_INVALID_PARAMETERS, ads.BannerAdSetPosition(banner, (BannerAdPosition)7));
        Assert.Equal(ErrorType.ADLIB_AD_INVALID_PARAMETERS, ads.BannerAdSetRefreshInterval(banner, 0));
        ads.BannerAdDestroy(banner);
        Assert.Equal(ErrorType.ADLIB_AD_INVALID_AD_HANDLE, ads.BannerAdLoad(banner));
        Assert.Equal(ErrorType.ADLIB_AD_INVALID_AD_HANDLE, ads.BannerAdSetVisibility(banner, true));
        Assert.Equal(ErrorType.ADLIB_AD_INVALID_REQUEST, ads.InterstitialAdLoad());
    }

    /// <summary>
    /// Builds the structure the plug-in receives from native code; responsecode picks which
    /// listener method is called.
    /// </summary>
    static Ad_PluginResponse Response(int handle, int code, ErrorType error = Ok) =>
        new Ad_PluginResponse { handle = new IntPtr(handle), responsecode = code, error = error };

    [Fact]
    public void CallbacksReachTheListenerOfTheirHandleByResponseCode()
    {
        var other = new Recorder();
        ads.SetBannerAdListener(new IntPtr(1), listener);
        ads.SetBannerAdListener(new IntPtr(2), other);
        // Banner codes: 1 is loaded, 2 is failed (with the response's error), 3 is clicked, and 4
        // reaches neither listener. A response goes only to the listener set for its own handle.
        ads.PluginBannerCallbackHandler(Response(2, 2, ErrorType.ADLIB_AD_NO_FILL_ERROR));
        ads.PluginBannerCallbackHandler(Response(1, 3));
        ads.PluginBannerCallbackHandler(Response(1, 1));
        ads.PluginBannerCallbackHandler(Response(1, 4));
        Assert.Equal(new[] { "clicked 1", "loaded 1" }, listener.Heard);
        Assert.Equal(new[] { "failed 2 ADLIB_AD_NO_FILL_ERROR" }, other.Heard);

        var interstitial = new Recorder();
        ads.SetInterstitialAdListener(interstitial);
        // All five responses carry an error, but only the failed entry shows it. Four of the five
        // codes reach the listener, in the order loaded, failed, opened, closed, and none of them
        // reaches OnAdClicked.
        for (int code = 1; code <= 5; code++)
            ads.PluginInterstitialCallbackHandler(Response(0, code, ErrorType.ADLIB_AD_NETWORK_ERROR));
        Assert.Equal(new[] { "loaded 0", "failed 0 ADLIB_AD_NETWORK_ERROR", "opened", "closed" }, interstitial.Heard);
    }
}
