// Stand-ins for outside services, not rebuilt here: the maker's analytics and store-link helpers
// (AGameUtils) and Google Analytics for Unity (GoogleAnalyticsV3). Each prints the call it gets.
using UnityEngine;

public static class AGameUtils
{
	public static void initAnalytics()
	{
		Debug.Log("AGameUtils: analytics started");
	}

	public static void moreAppsLink()
	{
		Debug.Log("AGameUtils: more apps link opened");
	}
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession()
	{
		Debug.Log("GAv3: session started");
	}

	public void LogScreen(string title)
	{
		Debug.Log("GAv3: screen " + title);
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("GAv3: event " + eventCategory + "/" + eventAction + "/" + eventLabel + " " + value);
	}
}
