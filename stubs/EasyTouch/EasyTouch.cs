// Stand-in for EasyTouch (the touch-input library): an enabled switch, and a host call (Touch, not
// the library's API) that, while enabled, sends On_TouchStart with a Gesture to the active objects.
using System.Linq;
using UnityEngine;

public class Gesture
{
    public int touchCount;
}

public static class EasyTouch
{
    static bool enabled = true;
    public static void SetEnabled(bool enable) { enabled = enable; }
    public static bool GetEnabled() { return enabled; }

    public static void Touch(int touchCount)
    {
        if (!enabled) return;
        Gesture gesture = new Gesture { touchCount = touchCount };
        foreach (GameObject go in EngineHost.LiveObjects().ToList()) go.SendMessage("On_TouchStart", gesture);
    }
}
