namespace GoogleMobileAds.Api
{
    /// Interface for reporting custom in-app purchases to third parties.
    public interface ICustomInAppPurchase
    {
        // Gets a string representation of the purchased product.
        string ProductId { get; }

        // Notifies the system of the type of resolution performed in response to an
        // in-app purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
