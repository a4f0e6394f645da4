// GADNativeAdTypes encapsulates the underlying native ads settings from iOS.
namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// Flags for which native formats to request; all are false by default.
    /// </summary>
    public struct NativeAdTypes
    {
        public bool customTemplateAd;
        public bool appInstallAd;
        public bool contentAd;
    }
}
