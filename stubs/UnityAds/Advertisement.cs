// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): a video is ready once it was initialised with an id; showing prints it.
using System;

namespace UnityEngine.Advertisements {

	public class ShowOptions {
	}

	public static class Advertisement {
		static string gameId = "";

		public static bool allowPrecache;

		public static bool isSupported { get { return true; } }

		public static void Initialize (string appId, bool testMode) {
			gameId = appId ?? "";
			Console.WriteLine("Unity Ads: initialised with " + gameId);
		}

		// With precaching on, the SDK loads the next video itself.
		public static bool isReady (string zoneId) { return gameId != ""; }

		public static void Show (string zoneId, ShowOptions options) {
			if (isReady(zoneId)) {
				Console.WriteLine("Unity Ads: showing a video");
			}
		}
	}
}
