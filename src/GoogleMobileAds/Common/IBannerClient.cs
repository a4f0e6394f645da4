using System;

namespace GoogleMobileAds.Common
{
    using Api;

    /// <summary>
    /// Per-platform banner backend behind BannerView. Hide keeps the view for a later Show. Load
    /// results come only through OnAdLoaded or OnAdFailedToLoad.
    /// </summary>
    internal interface IBannerClient
    {
        // Called when an ad request loaded an ad.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad is clicked.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the user is about to return to the app after tapping on an ad.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when the user is about to leave the app.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a BannerView.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner.
        void ShowBannerView();

        // Hides the banner without destroying it.
        void HideBannerView();

        // Destroy the banner view.
        void DestroyBannerView();
    }
}
