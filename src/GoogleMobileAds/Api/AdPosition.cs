namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the options for positioning a banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Banner placement values for the ads library.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
