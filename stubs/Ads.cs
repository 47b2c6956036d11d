// Stand-in for the ad services: Unity Ads (UnityEngine.Advertisements) and AdsManager, the bridge to the
// AdMob, Leadbolt and Heyzap networks. No network is reached: each call prints what would be shown.
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static bool initialized;

		public static void Initialize (string appId, bool testMode) {
			initialized = true;
			Engine.Print("Unity Ads initialized");
		}

		public static bool isReady () {
			return initialized;
		}

		public static void Show () {
			Engine.Print("Unity Ads interstitial shown");
		}
	}
}

public class AdsManager {
	public static void ShowBanner () {
		Engine.Print("AdMob banner shown");
	}

	public static void HideBanner () {
		Engine.Print("AdMob banner hidden");
	}

	public static void ShowAdmobInterstitial () {
		Engine.Print("AdMob interstitial shown");
	}

	public static void ShowLeadboltInterstial () {
		Engine.Print("Leadbolt interstitial shown");
	}

	public static void ShowHeyzapInterstitial () {
		Engine.Print("Heyzap interstitial shown");
	}
}
