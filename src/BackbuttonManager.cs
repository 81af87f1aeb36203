/*
 * Maps the Escape key to scene navigation. A persistent object checks for the key each frame and
 * acts on the loaded scene's name: it pauses gameplay through the HUD, closes the intro, or loads
 * the previous menu scene.
 */
using UnityEngine;

public class BackbuttonManager : MonoBehaviour
{
    /// <summary>
    /// Static latch shared across scenes. Once it is set, key presses are ignored until other code
    /// sets it back to false, as ChapterSelection.Start and HUD.OnPauseClicked do.
    /// </summary>
    public static bool isBackPressed = false;
	
	// Use this for initialization
	void Start () {
        // Survives scene loads, so one instance serves every scene.
        DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
        if (!isBackPressed && Input.GetKeyDown(KeyCode.Escape))
        {
            BackWasPressed();
        }
	}
    
    void BackWasPressed()
    {
        if (!isBackPressed)
        {
            isBackPressed = true;
            
            if (Application.loadedLevelName.Contains("Level_") || Application.loadedLevelName.Contains("Speed_"))
            {
                // The HUD is found by its spawned "(Clone)" name.
                GameObject.Find("HUD(Clone)").SendMessage("OnPauseClicked");
            }
            else if (Application.loadedLevelName == "02 Intro")
            {
                GameObject.Find("Intro").SendMessage("OnCloseClicked");
            }
            else if(Application.loadedLevelName == "04 WinScreen" || Application.loadedLevelName == "05 LoseScreen")
            {
                if (ChapterSelection.isParkingLevel)
                {
                    Loader.LoadLevel("03_1 LevelSelect");
                }
                else
                {
                    Loader.LoadLevel("03_2 LevelSelect");
                }
            }
            else if(Application.loadedLevelName.Contains("LevelSelect"))
            {
                Loader.LoadLevel("03 ChapterSelection");
            }
            else if(Application.loadedLevelName.Contains("03 ChapterSelection"))
            {
                Loader.LoadLevel("02 Intro");
            }
        }
    }
    private void EnableImmersion()
    {
    }
}
