using UnityEngine;

/// <summary>
/// The level being played and the highest unlocked level, both from 1, kept in PlayerPrefs.
/// </summary>
public class Preferences
{
    public static readonly Preferences Instance = new Preferences();

    public int Level
    {
        get { return PlayerPrefs.GetInt("Level", 1); }
        set { PlayerPrefs.SetInt("Level", value); }
    }

    public int LevelUnlock
    {
        get { return PlayerPrefs.GetInt("LevelUnlock", 1); }
        set { PlayerPrefs.SetInt("LevelUnlock", value); }
    }
}
