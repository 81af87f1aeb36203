using UnityEngine;

public class ScoreManager
{
    /// <summary>
    /// Level 1 is always open; any other opens once the level before it has stars saved in the
    /// current mode.
    /// </summary>
    public static bool IsLevelUnlocked(int level)
    {
        return level == 1 || PlayerPrefs.HasKey(StarsKey(level - 1));
    }

    /// <summary>
    /// Keeps the best stars of a level in the current mode.
    /// </summary>
    public static void SaveStars(int level, int stars)
    {
        if (stars > PlayerPrefs.GetInt(StarsKey(level)))
        {
            PlayerPrefs.SetInt(StarsKey(level), stars);
            PlayerPrefs.Save();
        }
    }

    static string StarsKey(int level)
    {
        return (ChapterSelection.isParkingLevel ? "LEVEL_STARS_" : "SPEED_STARS_") + level;
    }

    /// <summary>
    /// The distance driven in all levels, in whole units.
    /// </summary>
    public static int TotalScore
    {
        get { return (int)Game.TotalDistanceCovered; }
    }
}
