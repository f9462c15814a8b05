namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface definitions for delegates that get called in response to events
    /// that occur while loading and playing ads.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Invoked when an ad is received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Invoked when an ad request failed.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Invoked when an ad opened an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Invoked when the user is about to return to the application after
        /// tapping on an ad.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Invoked when the user returned from the app after an ad has opened
        /// an overlay.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Invoked when an ad left the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
