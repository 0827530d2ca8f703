namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Values for Google mobile ads demographic gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first member, so it is the default value.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
