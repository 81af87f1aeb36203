/*
 * Runs the win screen. On Start it hides banners, shows ScoreManager.TotalScore and may show the
 * rate screen, then runs two coroutines that reveal stars and count up the score. The Next, Retry
 * and Menu buttons share Game.VideoAdCounter. On every second press a button stores its follow-up
 * method name in UDServices.CallbackFunction and shows an ad, whose end calls that method on this
 * object through SendMessage. On the other presses it calls the method directly. The remaining
 * handlers open the rate, share, store and social links.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class WinScreen : MonoBehaviour {

	public Transform[] stars;

	public GameObject RateUsScreen;
	public GameObject GameOverScreen;

	public Transform FinalScore;

	private int shownScore;

	public tk2dTextMesh lblTotalDistance;
	
	// Use this for initialization
	void Start () {
		UDServices.HideAllBanners();		
		PlayerPrefs.Save();
		lblTotalDistance.text=ScoreManager.TotalScore.ToString();
		lblTotalDistance.Commit();

		BackbuttonManager.isBackPressed=false;
		// The rate screen comes up on every RateUsInterval-th win screen until the player rates.
		if (++RateUsManager.Counter%RateUsManager.RateUsInterval==0 && !RateUsManager.HAS_RATED) {
			ShowRateScreen();
		}
		// The count-up starts at a tenth of Level.Score, so a score of 5000 starts at 500.
		shownScore=Level.Score/10;
		if (Game.IsSoundEnabled) {
			transform.gameObject.GetComponent<AudioSource>().Play();
		}
		// Both coroutines are started by name and run side by side, so stars and score animate
		// together.
		StartCoroutine("ShowStars");
		StartCoroutine("ShowScore");
	}

	System.Collections.IEnumerator ShowStars () {
		yield return new WaitForSeconds(0.6f);
		// Stars appear at 0.6, 1.2 and 1.8 s; stars needs three entries for a three-star level.
		if (Level.Stars>=1) {
			stars[0].gameObject.SetActive(true);
		}
		yield return new WaitForSeconds(0.6f);
		if (Level.Stars>=2) {
			stars[1].gameObject.SetActive(true);
		}		
		yield return new WaitForSeconds(0.6f);
		if (Level.Stars>=3) {
			stars[2].gameObject.SetActive(true);
		}
		// Intro.InterstitialInterval is advanced once here: a video every 4th time, else an
		// interstitial every 2nd.
		if (++Intro.InterstitialInterval%4==0) {
			// As the counter goes 3, 4, 5, 6, the 4 shows a video, the 5 shows nothing and the 6
			// shows an interstitial.
			UDServices.ShowUnityVideoAd();
		}		
		else if (Intro.InterstitialInterval%2==0) {
			UDServices.ShowInterstitial();
		}		
	}

	System.Collections.IEnumerator ShowScore () {
		// Fifteen fixed steps, 0.02 s apart, add 2380 whatever the score: for 5000 the label runs
		// 510, 535 and on up to 2880.
		yield return new WaitForSeconds(0.02f);
		shownScore+=10;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=25;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=45;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=75;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=110;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=150;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=175;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);		
		shownScore+=210;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=430;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=75;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=110;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=150;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=175;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);		
		shownScore+=210;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);
		shownScore+=430;
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=shownScore.ToString();
		yield return new WaitForSeconds(0.02f);

		shownScore+=600;
		// The last label reads Level.Score, not shownScore, so the count-up always ends on the
		// real score, 5000 in the example.
		FinalScore.gameObject.GetComponent<tk2dTextMesh>().text=Level.Score.ToString();
	}

	void OnNextClicked () {		

		// A counter of 2 drops to 1 and the level goes on directly; the next press drops it to 0,
		// shows an ad and resets it to 2.
		if (--Game.VideoAdCounter==0) {

			Game.VideoAdCounter=2;
			UDServices.CallbackGO=this.gameObject;
			// LoadNextLevel is the method the ad's end will call through SendMessage on this
			// object.
			UDServices.CallbackFunction="LoadNextLevel";
			// Range(1,5) returns 1 to 4, so an interstitial comes 3 times in 4 and a video once in
			// 4.
			int toss=UnityEngine.Random.Range(1,5);
			// ShowInterstitial sends the callback right after Show, so LoadNextLevel runs at once;
			// after a video it runs when the ad finishes.
			if (toss<=3) {
				//Show Admob
				UDServices.ShowInterstitial();
			}
			else {
				UDServices.ShowUnityVideoAd();
			}
		}
		else {
			LoadNextLevel();
		}
	}

	/// <summary>
	/// Parking level 120 or speed level 30 is the last one: the intro scene loads and Level.Number
	/// is left as it is. Otherwise, for example, speed level 12 becomes 13 and loads Speed_13.
	/// </summary>
	void LoadNextLevel () {
		if (ChapterSelection.isParkingLevel) {
			if (Level.Number==120) {
				SceneManager.LoadScene("02 Intro");
				return;
			}
		}
		else {
			if (Level.Number==30) {
				SceneManager.LoadScene("02 Intro");
				return;
			}
		}

		Level.Number++;
		if (ChapterSelection.isParkingLevel) {
			Loader.LoadLevel("Level_"+Level.Number);
		}
		else {
			Loader.LoadLevel("Speed_"+Level.Number);
		}
	}

	void OnRetryClicked () {
		// Uses the same ad counter as Next; the ad's end calls ReloadLevel.
		if (--Game.VideoAdCounter==0) {
			Game.VideoAdCounter=2;
			UDServices.CallbackGO=this.gameObject;
			UDServices.CallbackFunction="ReloadLevel";	
			int toss=UnityEngine.Random.Range(1,5);
			if (toss<=3) {
				//Show Admob
				UDServices.ShowInterstitial();
			}
			else {
				UDServices.ShowUnityVideoAd();
			}		
		}
		else {
			ReloadLevel();
		}
	}

	/// <summary>
	/// Loads the same Level.Number again, with the scene prefix picked by mode.
	/// </summary>
	void ReloadLevel () {
		if (ChapterSelection.isParkingLevel) {
			Loader.LoadLevel("Level_"+Level.Number);
		}
		else {
			Loader.LoadLevel("Speed_"+Level.Number);
		}
	}

	void OnMenuClicked () {

		//SHOW INTERSTITIAL ON EVERY 2ND CLICK
		if (--Game.VideoAdCounter==0) {
			Game.VideoAdCounter=2;
			UDServices.CallbackGO=this.gameObject;
			// Same flow as Next, with LoadLevelSelect as the follow-up.
			UDServices.CallbackFunction="LoadLevelSelect";
			int toss=UnityEngine.Random.Range(1,5);
			if (toss<=3) {
				//Show Admob
				UDServices.ShowInterstitial();
			}
			else {
				UDServices.ShowUnityVideoAd();
			}
		}
		else {
			LoadLevelSelect();
		}
	}

	/// <summary>
	/// Parking and speed modes each have their own level-select scene.
	/// </summary>
	void LoadLevelSelect () {
		if (ChapterSelection.isParkingLevel) {
			Loader.LoadLevel("03_1 LevelSelect");
		}
		else {
			Loader.LoadLevel("03_2 LevelSelect");			
		}
	}

	/// <summary>
	/// RateNow stores HAS_RATED, which keeps the rate screen from showing on later wins.
	/// </summary>
	void OnRateUsClicked () {
		HideRateScreen();
		RateUsManager.RateNow();
	}

	void ShowRateScreen () {
		RateUsScreen.SetActive(true);
	}

	void HideRateScreen () {
		RateUsScreen.SetActive(false);
	}

	void OnShareClicked () {
		RateUsManager.Share();
	}

	void OnMoreGamesClicked () {
		RateUsManager.MoreGames();
	}

	void OnFBClicked () {
		Application.OpenURL("https://www.facebook.com/dialog/feed?%20app_id=YOUR_FACEBOOK_APP_ID%20&display=popup&caption=FREE,%20100%20Levels,%20Stunning%20GFX,%20Realistic%20Physics,%203D%20World&link=https://itunes.apple.com/us/app/parking-evolution-3d/idYOUR_APP_STORE_ID?ls=1&mt=8&redirect_uri=http://facebook.com");
	}

	void OnTWClicked () {
		Application.OpenURL("https://twitter.com/home?status=Chk%20this%20Awsm%203D%20parking%20game%20with%20stunning%20graphics,%20realistic%20physics%20and%20100%20free%20levels%20by%20@ExampleStudio%20http://goo.gl/E6XgVV");
	}

	void GameOverShow () {
		GameOverScreen.SetActive(true);
	}

	void GameOverHide () {
		GameOverScreen.SetActive(false);
	}


	void ShowAchievements () {
		Social.ShowAchievementsUI();
	}

	void ShowLeaderboards () {
		Social.ShowLeaderboardUI();
	}
}
