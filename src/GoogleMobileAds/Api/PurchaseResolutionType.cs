namespace GoogleMobileAds.Api
{
    /// Enum identifying all the types of resolutions available for in-app
    /// purchases.
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is first, so a default-initialised value reads as Failure.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
