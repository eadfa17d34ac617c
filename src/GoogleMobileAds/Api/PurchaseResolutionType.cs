namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the resolution of an InAppPurchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Outcomes that ICustomInAppPurchase.RecordResolution reports.
        /// </summary>
        Completed,
        Canceled,
        Failed
    }
}
