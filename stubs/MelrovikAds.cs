// Stand-in for the ad SDK (PelderixAdSdk.MelrovikAds): prints one line a call; after removeAllAds it shows no more ads.
using System;
using System.Linq;

namespace PelderixAdSdk {
	public static class MelrovikAds {
		public static bool adsRemoved;

		static void Say (string call, params object[] args) {
			Console.WriteLine ("MelrovikAds." + call + "(" + string.Join (", ", args.Select (a => a ?? "null")) + ")");
		}

		static void Show (string call, string tag) {
			if (!adsRemoved) Say (call, tag);
		}

		public static void init (string data) { Say ("init", data); }
		public static void destroyBanners () { Say ("destroyBanners"); }
		public static void getInterestitial (string tag) { Show ("getInterestitial", tag); }
		public static void getExitAd (string tag) { Show ("getExitAd", tag); }
		public static void logScreen (string screen) { Say ("logScreen", screen); }
		public static void removeAllAds () { adsRemoved = true; Say ("removeAllAds"); }
		public static void sendAppInvite (string title, string message) { Say ("sendAppInvite", title, message); }
		public static void onApplicationPause (bool pause) { Say ("onApplicationPause", pause); }
		public static void onApplicationResume () { Say ("onApplicationResume"); }
		public static void onApplicationQuit () { Say ("onApplicationQuit"); }
	}
}
