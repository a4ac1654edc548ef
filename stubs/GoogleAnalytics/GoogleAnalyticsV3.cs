// Stand-in for the Google Analytics V3 plug-in: a behaviour whose Awake sets the instance; it prints each event and screen it is given.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public static GoogleAnalyticsV3 instance;

	void Awake () {
		instance = this;
	}

	public void LogEvent (string eventCategory, string eventAction, string eventLabel, long value) {
		Debug.Log("Analytics event: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}

	public void LogScreen (string title) {
		Debug.Log("Analytics screen: " + title);
	}
}
