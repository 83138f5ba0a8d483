// Stand-in for the MoPub ads plug-in (an ad service, not rebuilt): prints each call and shows no ad.
using System;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "interstitial-on-start";
	public static string _interstitialOnGpEndId = "interstitial-on-game-end";

	public static void createBanner(string adUnitId, MoPubAdPosition position) { Console.WriteLine("[MoPubAds] createBanner " + adUnitId + " " + position); }
	public static void requestInterstitalAd(string adUnitId) { Console.WriteLine("[MoPubAds] requestInterstitalAd " + adUnitId); }
	public static void hideBanner(bool shouldHide) { Console.WriteLine("[MoPubAds] hideBanner " + shouldHide); }
}
