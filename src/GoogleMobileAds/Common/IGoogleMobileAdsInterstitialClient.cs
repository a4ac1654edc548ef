/*
 * Internal interstitial ad contract: create for a unit, load a request, check loading, show,
 * destroy.
 */
namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  internal interface IGoogleMobileAdsInterstitialClient {
    void CreateInterstitialAd(string adUnitId);

    void LoadAd(AdRequest request);

    bool IsLoaded();

    void ShowInterstitial();

    void DestroyInterstitial();
  }
}
