/*
 * Internal banner ad contract: create for a unit, size and position; load a request; show, hide,
 * destroy.
 */
namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  internal interface IGoogleMobileAdsBannerClient{
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    void LoadAd(AdRequest request);

    void ShowBannerView();

    void HideBannerView();

    void DestroyBannerView();
  }
}
