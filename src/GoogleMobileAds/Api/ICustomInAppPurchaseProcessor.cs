namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface to process the result of an InAppPurchase.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// The method called by the SDK notifying an InAppPurchase.
        /// </summary>
        /// <param name="purchase">A reference to an InAppPurchase object.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
