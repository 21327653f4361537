/*
 * Gives static access to this object's GoogleAnalyticsV4 component, stored in Start; LogEvent
 * skips logging until it is set.
 */
using UnityEngine;

public class GAManager : MonoBehaviour {
	static GoogleAnalyticsV4 ga;
	// Use this for initialization
	void Start () {
		ga = this.GetComponent<GoogleAnalyticsV4>();
	}

	public static void LogScreen(string screen){
		ga.LogScreen (screen);
	}

	public static void LogEvent(string even, string action, string label){
		if (ga != null) {
			ga.LogEvent (even, action, label, 1);
		}
	}
}
