// Stand-in for the Heyzap SDK: an ad is ready after a fetch once HeyzapAds.start was given an id; showing prints it and uses it up.
using System;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	internal static string publisherId = "";

	public static void start (string publisher_id, int options) {
		publisherId = publisher_id ?? "";
		Console.WriteLine("Heyzap: started with " + publisherId);
	}

	internal class Ad {
		readonly string kind;
		internal bool ready;

		internal Ad (string kind) { this.kind = kind; }

		/// <summary>
		/// Ready at once whenever start was given an id, unlike the SDK, which fetches over the
		/// network and becomes available later.
		/// </summary>
		internal void Fetch () { ready = publisherId != ""; }

		internal void Show () {
			if (ready) {
				Console.WriteLine("Heyzap: showing " + kind);
				ready = false;
			}
		}
	}
}

public static class HZInterstitialAd {
	static readonly HeyzapAds.Ad ad = new HeyzapAds.Ad("an interstitial");

	public static void fetch (string tag) { ad.Fetch(); }
	public static bool isAvailable (string tag) { return ad.ready; }
	public static void show (string tag) { ad.Show(); }
}

public static class HZVideoAd {
	static readonly HeyzapAds.Ad ad = new HeyzapAds.Ad("a video");

	public static void fetch (string tag) { ad.Fetch(); }
	public static bool isAvailable (string tag) { return ad.ready; }
	public static void show (string tag) { ad.Show(); }
}

public static class HZIncentivizedAd {
	static readonly HeyzapAds.Ad ad = new HeyzapAds.Ad("a reward video");

	public static void fetch (string tag) { ad.Fetch(); }
	public static bool isAvailable (string tag) { return ad.ready; }
	public static void show (string tag) { ad.Show(); }
}
