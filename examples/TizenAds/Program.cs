// The Tizen ad library used as a game would use it: a banner and an interstitial, each with a
// listener that prints its callbacks, on the native stand-in stubs/adlib.
using System;
using Tizen.AdLib;

// Each line below prints what its call returns, in call order.
AdProvider ads = AdProvider.Instance;
// InitAdlib runs before every other call here and DeinitAdlib after all of them.
Console.WriteLine("InitAdlib: " + ads.InitAdlib("site-1", "adlib", "", ""));
ads.SetAge(25);
ads.SetGender(GenderPreference.ADLIB_GENDER_FEMALE);

// The handle comes back through the out parameter and is passed to every later banner call, down
// to BannerAdDestroy.
Console.WriteLine("AddBannerAd: " + ads.AddBannerAd(BannerAdSize.BANNER_AD_SIZE_SMALL, out IntPtr banner) + ", handle " + banner);
// Set before BannerAdLoad, so callbacks the load raises reach this listener.
Console.WriteLine("SetBannerAdListener: " + ads.SetBannerAdListener(banner, new PrintingBannerListener()));
Console.WriteLine("BannerAdLoad: " + ads.BannerAdLoad(banner));
Console.WriteLine("BannerAdSetPosition: " + ads.BannerAdSetPosition(banner, BannerAdPosition.BANNER_AD_POS_BOTTOM_CENTER));
Console.WriteLine("BannerAdSetVisibility: " + ads.BannerAdSetVisibility(banner, true));

// The interstitial calls take no handle; as with the banner, its listener is set before the load
// and the show follows the load.
Console.WriteLine("AddInterstitialAd: " + ads.AddInterstitialAd());
Console.WriteLine("SetInterstitialAdListener: " + ads.SetInterstitialAdListener(new PrintingInterstitialListener()));
Console.WriteLine("InterstitialAdLoad: " + ads.InterstitialAdLoad());
Console.WriteLine("InterstitialAdShow: " + ads.InterstitialAdShow());

Console.WriteLine("BannerAdDestroy: " + ads.BannerAdDestroy(banner));
Console.WriteLine("DeinitAdlib: " + ads.DeinitAdlib());

/// <summary>
/// Prints the handle with each callback, telling one banner's output from another's.
/// </summary>
class PrintingBannerListener : BannerAdListener
{
    public void OnAdLoadSucceeded(IntPtr handle) => Console.WriteLine("banner " + handle + ": OnAdLoadSucceeded");
    public void OnAdLoadFailed(IntPtr handle, ErrorType error) => Console.WriteLine("banner " + handle + ": OnAdLoadFailed " + error);
    public void OnAdClicked(IntPtr handle) => Console.WriteLine("banner " + handle + ": OnAdClicked");
}

/// <summary>
/// Ignores the handle and prints only the callback's name.
/// </summary>
class PrintingInterstitialListener : InterstitialAdListener
{
    public void OnAdLoadSucceeded(IntPtr handle) => Console.WriteLine("interstitial: OnAdLoadSucceeded");
    public void OnAdLoadFailed(IntPtr handle, ErrorType error) => Console.WriteLine("interstitial: OnAdLoadFailed " + error);
    public void OnAdOpened(IntPtr handle) => Console.WriteLine("interstitial: OnAdOpened");
    public void OnAdClosed(IntPtr handle) => Console.WriteLine("interstitial: OnAdClosed");
}
