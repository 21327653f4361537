using UnityEngine;

/// <summary>
/// Sound and music settings kept in PlayerPrefs, both on by default.
/// </summary>
public class MyUtils
{
    public static bool getSound()
    {
        return PlayerPrefs.GetInt("Sound", 1) == 1;
    }

    public static void setSound(bool state)
    {
        PlayerPrefs.SetInt("Sound", state ? 1 : 0);
    }

    public static bool getMusic()
    {
        return PlayerPrefs.GetInt("Music", 1) == 1;
    }

    /// <summary>
    /// Turning music off stops the background music that plays; turning it on plays it again.
    /// </summary>
    public static void setMusic(bool state)
    {
        PlayerPrefs.SetInt("Music", state ? 1 : 0);
        if (AudioManager.instance == null)
        {
            return;
        }
        if (state)
        {
            AudioManager.instance.bgMusic.Play();
        }
        else
        {
            AudioManager.instance.bgMusic.Stop();
        }
    }
}
