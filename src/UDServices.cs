using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using GoogleMobileAds.Api;

//=============================================================
// Controls AdServices functionalities for entire game
// Includes Unity ADS, Vungle, AdMob Free, Video & Interstitial Ads
//============================================================

public class UDServices : MonoBehaviour {
	
	// Required IDs here, Create App in Unity Ads -> Import Settings here,
	// and copy Base64 Encoded public key 
	[Header("Unity Ads ID")]
	public string UnityVideoAdsID;
	public bool IsVideoAdTestMode;
	
	// Create Consumables only in the PlayStore & Copy the ProductIDs here
	// Write down the corresponding for reward in the CashManager.cs
	[Header("InApps Purchases")]
	public string Base64Key;
	public string[] ProductsIAPs;

	// Create Ad units in Admob -> and fill the Ad IDs here
	[Header("Google Mobile Ads")]
	public string BannerID;
	public string InterstitialID;
	
	public static BannerView BannerTop;
	public static BannerView BannerBottom;
	public static BannerView BannerRect;
	public static InterstitialAd Interstitial;
	public static RewardBasedVideoAd rewardedVideo;
	public static NativeExpressAdView NativeBannerTop;
	public static GoogleAnalyticsV4 googleAnalytics;


	public static AdRequest request;

	[HideInInspector] public static string CallbackFunction=string.Empty;
	public static GameObject CallbackGO;

	void Start() {		
		DontDestroyOnLoad(gameObject);


		// Start Session (Google Analytics)
		GoogleAnalyticsV4.instance.StartSession();



		#if UNITY_ANDROID
		// Prepare Admob Ads
		request=new AdRequest.Builder().Build();
		BannerTop = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.Banner, AdPosition.Top);
		BannerBottom = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
		BannerRect = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.MediumRectangle, AdPosition.Top);

        BannerTop.LoadAd(request);
		BannerTop.Hide();
		BannerBottom.LoadAd(request);
		BannerBottom.Hide();
        BannerRect.LoadAd(request);
        BannerRect.Hide();
		NativeBannerTop = new NativeExpressAdView("YOUR_ADMOB_NATIVE_UNIT_ID", new AdSize(320, 80), AdPosition.Top);
		NativeBannerTop.LoadAd(request);
		NativeBannerTop.Hide();

		Interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		Interstitial.LoadAd(request);

		// Prepare Ad services
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		Vungle.init("YOUR_VUNGLE_APP_ID", "", "");

		// Events
		Vungle.onAdFinishedEvent += Vungle_onAdFinishedEvent;		
		#endif
	}

	private void Vungle_onAdFinishedEvent (AdFinishedEventArgs obj)	{
		SendCallback(obj.IsCompletedView);
    }

	// Hands the end of an ad, true when it was watched to the end, to the method waiting for it.
	static void SendCallback(bool status) {
		if (CallbackFunction != string.Empty) {
			CallbackGO.SendMessage(CallbackFunction,status);
			CallbackFunction = string.Empty;
			CallbackGO = null;
		}
	}

	public static void TrackGAEvent(string category, string action, string label) {
		GoogleAnalyticsV4.instance.LogEvent(category, action, label, 0);
	}


	public static void ShowUnityVideoAd() {
		if (UnityEngine.Random.Range(0,5) > 2) {
			if (Vungle.isAdvertAvailable()) {
				var properties = new Dictionary<string, object>();
				Vungle.playAdWithOptions(properties);
			}
			else if (Advertisement.IsReady()) {
				Advertisement.Show("rewardedVideo", new ShowOptions() {			
					resultCallback=result=>{				
						SendCallback(result==ShowResult.Finished);
					}
				});	
			}
		}

		else {

		if (Advertisement.IsReady()) {
			Advertisement.Show("rewardedVideo", new ShowOptions() {			
				resultCallback=result=>{			
					SendCallback(result==ShowResult.Finished);
				}
			});
		}
		
		//ELSE SHOW VUNGLE
		else if (Vungle.isAdvertAvailable()) {
			var options=new Dictionary<string, object>();
			options["incentivized"]=true;
			Vungle.playAdWithOptions(options);
		}
	}

	}


	public static void ShowRewardedAd() {
		if (UnityEngine.Random.Range(0,5) > 2) {
			//SHOW UNITY FIRST
			if (Advertisement.IsReady()) {
				Advertisement.Show("rewardedVideo", new ShowOptions() {
					resultCallback=result=>{
						SendCallback(result==ShowResult.Finished);
					}
				});
			}

			//ELSE SHOW VUNGLE
			else if (Vungle.isAdvertAvailable()) {
				var options=new Dictionary<string, object>();
				options["incentivized"]=true;
				Vungle.playAdWithOptions(options);
			}
		}
	
		else {
		//SHOW VUNGLE FIRST
		if (Vungle.isAdvertAvailable()) {
			var options=new Dictionary<string, object>();
			options["incentivized"]=true;
			Vungle.playAdWithOptions(options);
		}
		
		//ELSE SHOW UNITY
		else if (Advertisement.IsReady()) {
			Advertisement.Show("rewardedVideo", new ShowOptions() {
				resultCallback=result=>{
					SendCallback(result==ShowResult.Finished);
				}
			});
		}
	}

	}


	public static void ShowBannerTop() {
		#if (UNITY_ANDROID || UNITY_IOS)
		BannerTop.Show();
		#endif
	}

	public static void ShowBannerBottom() {
		#if (UNITY_ANDROID || UNITY_IOS)
		BannerBottom.Show();
		#endif
	}
	public static void HideBannerTop() {
		#if (UNITY_ANDROID || UNITY_IOS)
		BannerTop.Hide();
		#endif
	}

	public static void HideBannerBottom() {
		#if (UNITY_ANDROID || UNITY_IOS)
		BannerBottom.Hide();
		#endif
	}

	public static void HideAllBanners() {
		#if (UNITY_ANDROID || UNITY_IOS)
		BannerTop.Hide();
		BannerBottom.Hide();
		#endif
	}

	public static void ShowInterstitial() {
		#if (UNITY_ANDROID || UNITY_IOS)
		Interstitial.Show();
		Interstitial.LoadAd(request);
		#endif
		SendCallback(true);
	}

	public static void ShowNativeBanner() {
		#if (UNITY_ANDROID || UNITY_IOS)
		NativeBannerTop.Show();
		#endif
	}

	public static void HideNativeBanner() {
		#if (UNITY_ANDROID || UNITY_IOS)
		NativeBannerTop.Hide();
		#endif
	}

	public static void ShowNativeRect() {
		#if (UNITY_ANDROID || UNITY_IOS)
		BannerRect.Show();
		#endif
	}

	public static void HideNativeRect() {
		#if (UNITY_ANDROID || UNITY_IOS)
		BannerRect.Hide();
		#endif

	}
}
