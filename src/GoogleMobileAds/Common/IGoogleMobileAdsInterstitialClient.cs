using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// IGoogleMobileAdsInterstitialClient defines the Google Mobile Ads Unity
    /// bridge interface for interstitial ads.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates a new interstitial ad identified by the given Ad Unit ID.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads a new interstitial ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns if the interstitial ad is loaded and ready to be displayed.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Presents the loaded interstitial ad on top of the current view
        /// controller.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad and releases its resources.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Set parameters for in-app purchase feature.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener,
                                    string androidPublicKey);
    }
}
