// Stand-in for the Google Mobile Ads SDK, not the SDK: no ad network is reached; the banner only
// prints when it loads, shows or hides. Compiled with the game's scripts, as the plugin's sources
// are, because BannerView takes the project's own GoogleMobileAds.Api.AdPosition.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public int Width { get; private set; }
        public int Height { get; private set; }
        public AdSize(int width, int height) { Width = width; Height = height; }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdSize adSize;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request) =>
            Console.WriteLine("Banner " + adUnitId + " loaded (" + adSize.Width + "x" + adSize.Height + ", " + position + ")");
        public void Show() => Console.WriteLine("Banner shown");
        public void Hide() => Console.WriteLine("Banner hidden");
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }
}
