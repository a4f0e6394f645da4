namespace GoogleMobileAds.Api
{
    /// Interface for handling default in-app purchases. A publisher implements
    /// this interface to receive and process in-app purchases.
    /// This interface exists because in some cases when a default in-app
    /// purchase is clicked, the app must be in a state where it is safe to
    /// pause.
    public interface IDefaultInAppPurchaseProcessor
    {
        /// Handler called once the user has completed a purchase via a default
        /// inapp purchase button.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// Handler called to validate the product before any purchase is completed.
        bool IsValidPurchase(string sku);

        /// Defines the public in-app billing key used for validating purchases on Android.
        string AndroidPublicKey { get; }
    }
}
