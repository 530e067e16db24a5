// Stand-in for Unity Ads (no ad service here): Initialize makes a video ready, Show shows it (one
// printed line) and uses it up.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool ready;

		public static void Initialize(string appId, bool testMode) {
			ready = true;
		}

		public static bool isReady() {
			return ready;
		}

		public static void Show() {
			ready = false;
			Debug.Log("ad: Unity video shown");
		}
	}
}
