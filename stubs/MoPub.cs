// Stand-in for the MoPub ads plug-in: an ad service, not rebuilt here. It prints what it would set
// up, load or show.
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	/// <summary>The PlayerPrefs key that GameConstants.DisableAds writes.</summary>
	public static string _RemoveAdPrefs = "removeads";
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "interstitial";

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		Debug.Log("MoPub: banner " + adUnitId + " set up at " + position);
	}

	public static void loadAd(string adUnitId)
	{
		Debug.Log("MoPub: loading " + adUnitId);
	}

	public static void showAd(string adUnitId)
	{
		Debug.Log("MoPub: showing " + adUnitId);
	}
}
