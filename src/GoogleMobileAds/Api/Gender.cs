namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumerates the various gender settings.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender values the ads library accepts for targeting.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
