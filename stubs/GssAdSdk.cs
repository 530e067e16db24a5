// Stand-in for the GSS ad SDK (no ad server here): the network call fails, init marks the SDK
// initialized, and each banner, interstitial and video call prints one line.
using UnityEngine;
using UnityEngine.Advertisements;

namespace GssAdSdk {
	public class TenlogixAds {
		public const int BannerTopLeftPosition = 0;
		public static bool tenlogixAdsSdk_initialized;

		public static void setConfig(bool isTesting, string packageName, string appName, string version, NetworkHandler networkCall) {
			AdNetworkID_Android.PACKAGE_NAME = packageName;
			networkCall.Call();
		}

		public static void init(string data) {
			tenlogixAdsSdk_initialized = true;
		}

		public static void getBanner(string screen, int position, bool show) {
			Debug.Log("ad: GSS banner " + screen);
		}

		public static void destroyBanners() {
			Debug.Log("ad: GSS banners closed");
		}

		public static void getInterestitial(string screen, string zone) {
			Debug.Log("ad: GSS interstitial " + screen);
		}

		public static bool isUnityAdAvailable() {
			return Advertisement.isReady();
		}

		public static void showVideoAd() {
			Advertisement.Show();
		}
	}

	public static class AdNetworkID_Android {
		public static string PACKAGE_NAME;
	}

	public class NetworkHandler {
		readonly GSSNetworkHandlerDelegate handlerDelegate;

		public NetworkHandler(GSSNetworkHandlerDelegate handlerDelegate) {
			this.handlerDelegate = handlerDelegate;
		}

		internal void Call() {
			Debug.Log("ad: GSS network call failed: no ad server");
			handlerDelegate.NetworkCallFailure("no ad server");
		}
	}

	public abstract class GSSNetworkHandlerDelegate : MonoBehaviour {
		public abstract void NetworkCallFailure(string errorMsg);
		public abstract void NetworkCallSuccess(string data);
	}
}
