/*
 * Sets default settings when Game.GamePlayCount is still 0, counts this play, then times the
 * splash: logo, then tagline, then the intro scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

	public GameObject Logo;	
	public GameObject Tagline;

	void Start () {
		if (Game.GamePlayCount==0) {
			Game.IsSoundEnabled=true;
			Game.CurrentControls=ControlScheme.SteeringLeft;
			Game.VideoAdCounter=2;
		}		
		Game.GamePlayCount++;
		Intro.IntroAudioPauseTime=0;
		// Each Invoke fires on its own delay, not in call order: logo at 0.8 s, tagline at 1.3 s,
		// intro at 4 s.
		Invoke("LoadIntro",4f);
		Invoke("ShowLogo",0.8f);
		Invoke("ShowTagline",1.3f);
	}

	void ShowLogo() {
		Logo.SetActive(true);
	}
	void ShowTagline() {
		Tagline.SetActive(true);
	}


	void LoadIntro () {
		UDServices.TrackGAEvent("Started","Game","");
		SceneManager.LoadScene("02 Intro");
	}
}
