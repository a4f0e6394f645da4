namespace GoogleMobileAds.Api
{
    /// Interface which gives information about the completed in-app purchase.
    ///
    /// For retry capability, it should be noted that FinishPurchase will be
    /// called once an in-app purchase starts processing.
    public interface IInAppPurchaseResult
    {
        // Gets what product was purchased.
        string ProductId { get; }

        // Notifies the system of the type of resolution performed in response to an
        // in-app purchase.
        void FinishPurchase();
    }
}
