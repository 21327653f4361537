// Stand-in for GoogleAnalyticsV4 (the analytics service), which can't be had here: each screen and
// event is recorded in memory and logged.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static readonly List<string> events = new List<string>();

    void Record(string line) { events.Add(line); Debug.Log("GA " + line); }
    public void LogScreen(string screen) { Record("screen " + screen); }
    public void LogEvent(string category, string action, string label, long value)
    {
        Record("event " + category + "/" + action + "/" + label + "/" + value);
    }
}
