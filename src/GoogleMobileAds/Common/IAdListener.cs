namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /**<summary>This interface marks the class as an ad listener and exposes callback methods</summary>*/
    internal interface IAdListener
    {
        /**<summary>Called when an ad is loaded.</summary>*/
        void FireAdLoaded();

        /**<summary>Called when an ad request failed.</summary>*/
        void FireAdFailedToLoad(string message);

        /**<summary>Called when an ad opens an overlay that covers the screen.</summary>*/
        void FireAdOpened();

        /**<summary>Called when an ad is about to remove an overlay that covers the screen.</summary>*/
        void FireAdClosing();

        /**<summary>Called when an ad removes an overlay that covers the screen.</summary>*/
        void FireAdClosed();

        /**<summary>Called when an ad causes the user to leave the application.</summary>*/
        void FireAdLeftApplication();
    }
}
