// Stand-in for MadLevelManager (the level-select library): the current level is the active scene,
// LoadNext loads the next scene of the build list, and the level profile keeps each level's
// booleans (stars) and completion in PlayerPrefs for the level-select screens that read them.
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MadLevelManager
{
    public static class MadLevel
    {
        public static string currentLevelName { get { return SceneManager.GetActiveScene().name; } }
        public static void LoadNext() { SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1); }
    }

    public static class MadLevelProfile
    {
        static string Key(string level, string property) { return "MadLevel:" + level + ":" + property; }
        public static void SetLevelBoolean(string level, string property, bool value) { PlayerPrefs.SetInt(Key(level, property), value ? 1 : 0); }
        public static bool GetLevelBoolean(string level, string property) { return PlayerPrefs.GetInt(Key(level, property)) == 1; }
        public static void SetCompleted(string level, bool completed) { SetLevelBoolean(level, "completed", completed); }
        public static bool IsCompleted(string level) { return GetLevelBoolean(level, "completed"); }
    }
}
