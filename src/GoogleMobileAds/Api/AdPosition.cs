// The AdPosition enum identifies the various positions supported by the BannerView.
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Screen anchor for BannerView; AdsManager uses Bottom.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
