using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Listener for when in app purchase closes.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Invokes the in app purchase finished event.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Invokes the is valid purchase event.
        /// </summary>
        bool FireIsValidPurchase(string sku);
    }
}
