// Stand-in for Google Mobile Ads (AdMob): ad views keep whether they are loaded and shown; an
// interstitial shows a loaded ad once (kept in Host.Calls) and then needs a new LoadAd.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);

        public AdSize(int width, int height) { }
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public bool IsLoaded { get; private set; }
        public bool IsShown { get; private set; }

        public void LoadAd(AdRequest request) { IsLoaded = true; }
        public void Show() { IsShown = true; }
        public void Hide() { IsShown = false; }
    }

    public class NativeExpressAdView : BannerView
    {
        public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId, adSize, position) { }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { loaded = true; }

        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Host.Call("InterstitialAd.Show");
        }
    }

    public class RewardBasedVideoAd
    {
    }
}
