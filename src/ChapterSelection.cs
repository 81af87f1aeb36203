/*
 * Menu for picking parking or speed mode. Speed mode unlocks once the LEVEL_STARS_20 preference
 * exists, and the choice is kept in static isParkingLevel for later scenes to read; isRacingLevel
 * is always its inverse.
 */
using UnityEngine;

public class ChapterSelection : MonoBehaviour {

    public GameObject RacingLock; 
    public GameObject RacingIcon;
    public static float IntroAudioPauseTime = 0;

    public static bool isParkingLevel = false;

    public static bool isRacingLevel
    {
        get{ return !isParkingLevel; }
    }

	// Use this for initialization
	void Start () {
        // Clears the back-key latch so back presses work again on this screen.
        BackbuttonManager.isBackPressed = false;

        if (PlayerPrefs.HasKey("LEVEL_STARS_20"))
        {
            RacingLock.SetActive(false);
            RacingIcon.GetComponent<tk2dButton>().targetScale = 1.1f;
        }
        UDServices.HideAllBanners();    
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnPlayClicked()
    {
        isParkingLevel = true;
        Loader.LoadLevel("03_1 LevelSelect");
    }

    void OnSpeedClicked()
    {
        if (PlayerPrefs.HasKey("LEVEL_STARS_20"))
        {
            isParkingLevel = false;
            Loader.LoadLevel("03_2 LevelSelect");
        }
    }
    
}
