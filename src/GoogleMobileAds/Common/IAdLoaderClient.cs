using System;

namespace GoogleMobileAds.Common
{
    using Api;

    /// <summary>
    /// Platform-side loader. Results arrive through the events, not return values.
    /// </summary>
    interface IAdLoaderClient
    {
        // Loads an ad based on the ad request.
        void LoadAd(AdRequest request);

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when the adloader loaded the choices for a custom template ad.
        event EventHandler<CustomNativeEventArgs> onCustomNativeTemplateAdLoaded;
    }
}
