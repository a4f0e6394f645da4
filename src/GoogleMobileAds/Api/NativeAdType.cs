namespace GoogleMobileAds.Api
{
    /// Enum identifying the format of the NativeAd, used during ad loading.
    public enum NativeAdType
    {
        /// <summary>
        /// The only format, so it is also the default value.
        /// </summary>
        CustomTemplate
    };
}
