// Stand-in for the MoPub Android ad plug-in: an ad service, so each call is only logged.
using UnityEngine;

public enum MoPubAdPosition { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }

public static class MoPubAndroid
{
	/// <summary>
	/// Calls here only log; the MoPub plug-in shows real ads.
	/// </summary>
	static void Log(string call) { Debug.Log("MoPub " + call); }

	public static void createBanner(string adUnitId, MoPubAdPosition position) { Log("createBanner " + adUnitId + " " + position); }

	public static void showBanner(bool shouldShow) { Log("showBanner " + shouldShow); }

	public static void setBannerKeywords(string keywords) { Log("setBannerKeywords " + keywords); }

	public static void destroyBanner() { Log("destroyBanner"); }

	public static void requestInterstitialAd(string adUnitId, string location) { Log("requestInterstitialAd " + adUnitId + " at " + location); }

	public static void showInterstitialAd(string location) { Log("showInterstitialAd at " + location); }

	public static void destroyInterstitialAd(string location) { Log("destroyInterstitialAd at " + location); }

	public static void reportApplicationOpen() { Log("reportApplicationOpen"); }

	public static void showLogs(bool enable) { Log("showLogs " + enable); }
}
