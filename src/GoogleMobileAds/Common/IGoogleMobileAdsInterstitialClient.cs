namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  // Listens for events fired by the IInterstitial object.
  internal interface IGoogleMobileAdsInterstitialClient {
    /// <summary>
    /// Creates the interstitial that LoadAd, IsLoaded, ShowInterstitial, DestroyInterstitial and
    /// SetInAppPurchaseParams act on.
    /// </summary>
    void CreateInterstitialAd(
        string adUnitId);

    // Load an ad.
    void LoadAd(
        AdRequest request);

    // Checks if an interstitial ad is loaded.
    bool IsLoaded();

    // Show an Interstitial
    void ShowInterstitial();

    // Destroy the current ad and free its resources.
    void DestroyInterstitial();
    
    // Set the listener for in-app purchases.
    void SetInAppPurchaseParams(IInAppPurchaseListener listener,
                                string androidPublicKey);
  }

}
