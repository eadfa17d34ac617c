namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for InAppPurchases invoked by ads.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the Id of the product which the user wants to purchase.
        /// </summary>
        /// <returns>The product Id</returns>
        string ProductId { get; }

        /// <summary>
        /// Report the result of the InAppPurchase.
        /// The user should call this method after the purchase is completed/canceled/failed.
        /// </summary>
        /// <param name="resolution">The enum number indicates the resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
