namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  // Listens for events fired by the IBannerView object.
  internal interface IGoogleMobileAdsBannerClient {
    /// <summary>
    /// Creates the banner that LoadAd, Show, Hide and Destroy act on; position picks its screen
    /// anchor.
    /// </summary>
    void CreateBannerView(
        string adUnitId,
        AdSize adSize,
        AdPosition position);

    // Load an ad.
    void LoadAd(
        AdRequest request);

    // Show the BannerView.
    void ShowBannerView();

    // Hide the BannerView.
    void HideBannerView();

    // Destroy the current ad and free its resources.
    void DestroyBannerView();
  }

}
