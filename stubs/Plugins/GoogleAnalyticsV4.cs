// Stand-in for the Google Analytics v4 plug-in: an analytics service, so each hit is only logged.
// Like the plug-in's own object, it keeps itself across scene loads.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void StartSession() { Debug.Log("GoogleAnalyticsV4 StartSession"); }

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("GoogleAnalyticsV4 LogEvent " + eventCategory + " " + eventAction + " " + eventLabel + " " + value);
	}

	public void LogScreen(string title) { Debug.Log("GoogleAnalyticsV4 LogScreen " + title); }
}
