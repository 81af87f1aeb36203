//============================================================
// Helper functions for Rate Us/More Games/Share
//==========================================================

using UnityEngine;
using UnityEngine.U2D;

public class RateUsManager {

	public const int RateUsInterval = 5;
	private const string GAME_HTTP_URL = "https://play.google.com/store/apps/details?id=com.peltavia.parkingevo";
	private const string GAME_MARKET_URL = "market://details?id=com.peltavia.parkingevo";
	private const string MORE_GAMES_HTTP_URL = "https://play.google.com/store/apps/developer?id=Sample+Studio";
	private const string MORE_GAMES_MARKET_URL = "market://search?q=pub:Sample+Studio";

	/// <summary>
	/// If the key was never written, GetInt returns 0, so a new install reads as not rated.
	/// </summary>
	public static bool HAS_RATED {
		get { return PlayerPrefs.GetInt( "HAS_RATED" ) == 1; }
		// Saves at once so the flag survives if the app is killed before a normal save.
		private set { PlayerPrefs.SetInt( "HAS_RATED", value ? 1 : 0 ); PlayerPrefs.Save(); }
	}
	
	public static void RateNow() {
		HAS_RATED = true;
		#if UNITY_ANDROID
		Application.OpenURL(GAME_MARKET_URL);
		#else
		Application.OpenURL(GAME_HTTP_URL);
		#endif
	}


	public static void MoreGames() {
		#if UNITY_ANDROID
		Application.OpenURL(MORE_GAMES_MARKET_URL);
		#else
		Application.OpenURL(MORE_GAMES_HTTP_URL);
		#endif
	}

    public static int Counter=0;

    /// <summary>
    /// Opens the Android share chooser with a plain-text ACTION_SEND intent. This needs the Android
    /// player, because UnityPlayer.currentActivity is only there.
    /// </summary>
    public static void Share() {

        //1. Create intent
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // setAction and putExtra return the intent itself, so Call<AndroidJavaObject> fits their
        // Java return type.
        intentObject.Call<AndroidJavaObject>("setAction",intentClass.GetStatic<AndroidJavaObject>("ACTION_SEND"));
        //2. Put extra data
        intentObject.Call<AndroidJavaObject>("setType","text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<AndroidJavaObject>("EXTRA_TEXT"),"Chk this cool 3d car game at: http://goo.gl/ya32bO");
        
        //3. Start Activity
        AndroidJavaClass unityPlayer=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity=unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // The chooser is started from the current Unity activity, so it opens on top of the game.
        currentActivity.Call("startActivity",intentObject);
    }

}
