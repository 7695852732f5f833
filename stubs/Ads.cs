// Plain stand-ins for the ad SDKs: they log when an ad would show and answer nothing else.
using UnityEngine;

namespace StartApp {
	public static class StartAppWrapper {
		public static void init() { Debug.Log("StartApp: init"); }
		public static void loadAd() { Debug.Log("StartApp: ad loaded"); }
		public static void showAd() { Debug.Log("StartApp: an interstitial would show"); }
	}
}

public static class Admob {
	static bool show;

	public static bool intertialshow {
		get { return show; }
		set {
			if (value) Debug.Log("Admob: an interstitial would show");
			show = value;
		}
	}
}
