// Stand-ins for the ad plug-ins (Unity Ads, Google Mobile Ads) and the Tapjoy plug-in: ad and
// offer services are not rebuilt. Ads are always ready once initialised and always watched to the end.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements {

	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions {

		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {

		public static bool isSupported { get { return true; } }

		public static bool isInitialized { get; private set; }

		public static void Initialize (string gameId, bool testMode) {
			isInitialized = true;
		}

		internal static void reset () {
			isInitialized = false;
		}

		public static bool IsReady (string placementId) {
			return isInitialized;
		}

		public static void Show (string placementId, ShowOptions options) {
			Debug.Log ("Advertisement shown: " + placementId);
			options.resultCallback (ShowResult.Finished);
		}
	}
}

namespace GoogleMobileAds {

	public class GoogleMobileAdsScript : MonoBehaviour {

		public void ShowInterstitial () {
			Debug.Log ("Interstitial ad shown");
		}
	}
}

namespace TapjoyUnity {

	public static class Tapjoy {

		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;

		public static bool IsConnected { get; private set; }

		public static void Connect () {
			IsConnected = true;
			if (OnConnectSuccess != null) {
				OnConnectSuccess ();
			}
		}

		internal static void reset () {
			IsConnected = false;
			OnConnectSuccess = null;
			OnConnectFailure = null;
		}
	}
}
