namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This type specifies the gender options.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender values that can be set on an ad request.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
