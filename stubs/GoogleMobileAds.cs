// Stand-in for the Google Mobile Ads plugin (no ad service here): a banner shows when loaded, an
// interstitial loads on the next frame and raises AdLoaded then. Each prints one line.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public enum AdSize { SmartBanner }

	public enum AdPosition { TopLeft }

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
		}

		public void LoadAd(AdRequest request) {
			Debug.Log("ad: AdMob banner shown");
		}
	}

	public class InterstitialAd {
		bool loaded;
		public event EventHandler<EventArgs> AdLoaded;

		public InterstitialAd(string adUnitId) {
		}

		public void LoadAd(AdRequest request) {
			Engine.nextFrame.Add(() => {
				loaded = true;
				Debug.Log("ad: AdMob interstitial loaded");
				if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			Debug.Log("ad: AdMob interstitial shown");
		}
	}
}
