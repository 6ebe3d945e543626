/*
 * Forwarding contract whose two methods take the same arguments as the handler's callbacks.
 */
namespace GoogleMobileAds.Common {
  using GoogleMobileAds.Api;

  // Forwards in-app purchase events.
  internal interface IInAppPurchaseListener {
    void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

    bool FireIsValidPurchase(string sku);
  }

}
