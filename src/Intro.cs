using UnityEngine;

public class Intro : MonoBehaviour {

	/// <summary>
	/// Counts the retries and win screens that may show an ad.
	/// </summary>
	public static int InterstitialInterval=0;
	public static float IntroAudioPauseTime=0;

	private AudioSource music;

	void Start () {
		// Re-arms the back button, which latched when it was pressed in the previous scene.
		BackbuttonManager.isBackPressed=false;
		music=GetComponent<AudioSource>();
		if (Game.IsSoundEnabled) {
			music.time=IntroAudioPauseTime;
			music.Play();
		}
	}

	void OnPlayClicked () {
		// The music goes on from here when the intro comes back.
		IntroAudioPauseTime=music.time;
		Loader.LoadLevel("03 ChapterSelection");
	}

	void OnCloseClicked () {
		Application.Quit();
	}
}
