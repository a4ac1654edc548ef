// Stand-in for the Google Mobile Ads (Admob) plug-in: BannerView and InterstitialAd work through one client, which has an ad once an ad unit id was given and a load asked.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest(); }
		}
	}

	public class BannerView {
		readonly IGoogleMobileAdsBannerClient client = new AdClient();

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd (AdRequest request) {
			client.LoadAd(request);
			client.ShowBannerView();
		}

		public void Destroy () { client.DestroyBannerView(); }
	}

	public class InterstitialAd {
		readonly IGoogleMobileAdsInterstitialClient client = new AdClient();

		public InterstitialAd (string adUnitId) { client.CreateInterstitialAd(adUnitId); }

		public void LoadAd (AdRequest request) { client.LoadAd(request); }

		public bool IsLoaded () { return client.IsLoaded(); }

		public void Show () { client.ShowInterstitial(); }
	}
}

namespace GoogleMobileAds.Common {
	using GoogleMobileAds.Api;

	internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient {
		string adUnitId = "";
		string kind;
		bool loaded;

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId ?? "";
			kind = "banner at the " + position;
		}

		public void CreateInterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId ?? "";
			kind = "interstitial";
		}

		public void LoadAd (AdRequest request) {
			// Loading succeeds at once for any non-empty ad unit id, unlike the plug-in, which
			// requests the ad over the network and has it only after a response.
			loaded = adUnitId != "";
			Console.WriteLine("Admob: " + kind + (loaded ? " loaded" : " not loaded, no ad unit id"));
		}

		public bool IsLoaded () { return loaded; }

		public void ShowBannerView () {
			if (loaded) {
				Console.WriteLine("Admob: showing the " + kind);
			}
		}

		public void HideBannerView () { }

		public void ShowInterstitial () {
			if (loaded) {
				Console.WriteLine("Admob: showing an interstitial");
				loaded = false;
			}
		}

		public void DestroyBannerView () {
			loaded = false;
			Console.WriteLine("Admob: " + kind + " destroyed");
		}

		public void DestroyInterstitial () { loaded = false; }
	}
}
