// Stand-in for the Chartboost SDK: an interstitial or a rewarded video is ready once cached; showing prints it and uses it up.
using System;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost {
		static bool interstitial, rewardedVideo;

		public static void cacheInterstitial (CBLocation location) { interstitial = true; }
		public static bool hasInterstitial (CBLocation location) { return interstitial; }
		public static void cacheRewardedVideo (CBLocation location) { rewardedVideo = true; }
		public static bool hasRewardedVideo (CBLocation location) { return rewardedVideo; }

		public static void showInterstitial (CBLocation location) {
			if (interstitial) {
				Console.WriteLine("Chartboost: showing an interstitial");
				interstitial = false;
			}
		}

		public static void showRewardedVideo (CBLocation location) {
			if (rewardedVideo) {
				Console.WriteLine("Chartboost: showing a rewarded video");
				rewardedVideo = false;
			}
		}
	}
}
