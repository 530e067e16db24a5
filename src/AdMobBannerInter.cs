using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobBannerInter
{
	private static InterstitialAd interstitial;

	public AdMobBannerInter ()
	{
	}

	private static BannerView bannerView = null;

	public static void showBanner ()
	{
		string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";

		// Only the first call creates and loads a banner; later calls leave it as is.
		if (bannerView == null) {

			Debug.Log ("Calling request for banner");

			// Create a smart banner at the top left of the screen.
			bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.TopLeft);
			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder ().Build ();
			// Load the banner with the request.
			bannerView.LoadAd (request);
		}
	}

	/// <summary>
	/// Each call replaces the stored interstitial with a new one.
	/// </summary>
	public static void showInterstitial ()
	{

		Debug.Log ("Calling request for interstitial");
		string adUnitId = "INSERT_ANDROID_INTERSTITIAL_AD_UNIT_ID_HERE";
		// Create an interstitial.
		interstitial = new InterstitialAd (adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder ().Build ();
		// Load the interstitial with the request.
		interstitial.LoadAd (request);
		interstitial.AdLoaded += showInterstitialAd;

	}

	public static void showInterstitialAd (object sender, EventArgs args)
	{

		Debug.Log ("Calling Show After AdLoaded");
		// Reads the static field, so after a later showInterstitial call this checks the newest
		// interstitial rather than the sender.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}

}
