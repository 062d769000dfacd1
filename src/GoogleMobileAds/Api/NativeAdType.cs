namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This enum is preserved for backwards compatibility.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// The ad type for custom native template ads.
        /// </summary>
        CustomTemplate = 0
    }
}
