namespace GoogleMobileAds.Api
{
    /// Interface which can be gotten from Product objects.
    /// Receives and stores or provides functionality for processing in-app
    /// resolutions.
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Receives each custom purchase, which exposes ProductId and RecordResolution.
        /// </summary>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
