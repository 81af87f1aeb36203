/*
 * Static settings store in which each property reads or writes one PlayerPrefs key. Missing keys
 * read as 0, so by default sound is off, the new camera counts as untried and the control scheme
 * is the enum's zero value. Every setter except TotalDistanceCovered saves immediately.
 */
using UnityEngine;

public class Game 
{
    public static ControlScheme CurrentControls
    {
        get { return (ControlScheme)PlayerPrefs.GetInt("CURR_CONTROLS"); }
        set { PlayerPrefs.SetInt("CURR_CONTROLS", (int)value); PlayerPrefs.Save(); }
    }

    public static int CamHeight
    {
        get { return PlayerPrefs.GetInt("CamHeight"); }
        set { PlayerPrefs.SetInt("CamHeight", value); PlayerPrefs.Save(); }
    }

    public static bool IsSoundEnabled
    {
        get { return PlayerPrefs.GetInt("IS_SOUND_ENABLED") == 1; }
        set { PlayerPrefs.SetInt("IS_SOUND_ENABLED", value ? 1 : 0); PlayerPrefs.Save(); }
    }

    public static bool IsNewCameraTried
    {
        get { return PlayerPrefs.GetInt("IS_NEW_CAMERA_TRIED") == 1; }
        set { PlayerPrefs.SetInt("IS_NEW_CAMERA_TRIED", value ? 1 : 0); PlayerPrefs.Save(); }
    }
    
    public static int VideoAdCounter
    {
        get { return PlayerPrefs.GetInt("VIDEO_AD_COUNTER"); }
        set { PlayerPrefs.SetInt("VIDEO_AD_COUNTER", value); PlayerPrefs.Save(); }
    }

    public static int GamePlayCount
    {
        get { return PlayerPrefs.GetInt("GAME_PLAY_COUNT"); }
        set { PlayerPrefs.SetInt("GAME_PLAY_COUNT", value); PlayerPrefs.Save(); }
    }
 
    public static float TotalDistanceCovered
    {
        get { return PlayerPrefs.GetFloat("TD"); }
        // Not saved here; the value reaches disk only when PlayerPrefs are next written.
        set { PlayerPrefs.SetFloat("TD", value); }
    }

}
