namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Client for listening to in app purchase events.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Receives the outcome of a finished in-app purchase.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Public key used on Android for purchase checks.
        /// </summary>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// In-App purchase result implemented for each platform.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Marks the purchase as handled.
        /// </summary>
        void FinishPurchase();
        string ProductId { get; }
    }
}
