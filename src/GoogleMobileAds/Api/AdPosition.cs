namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies possible postions for banner ads.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Banner anchor positions on screen.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
