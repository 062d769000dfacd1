namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    /// <summary>
    /// An interface for all in-app purchase objects.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID for the in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Reports that the in-app purchase has been processed.
        /// </summary>
        void FinishPurchase();
    }

    /// <summary>
    /// Represents an Android in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID for the in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the Android in-app purchase.
        /// </summary>
        /// <param name="resolution">List all possible resolution state.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// An interface for the Default In-App Purchase Processor code.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// This is invoked when a publisher receives an android in app purchase. Because both consumable and
        /// non-consumable purchases are handled together a publisher needs to inspect result to determine
        /// the sku when determining how to handle further track the sku.
        /// </summary>
        /// <param name="result">A simple data model that is used with IDefaultInAppPurchaseProcessor application code.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// This tells our Unity in app purchase code that we should attempt to purchase the given sku.
        /// </summary>
        /// <param name="sku">a string representing the in app purchase sku id.</param>
        /// <returns><c>true</c>, if valid purchase should be accepted, <c>false</c> otherwise.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the android public key, used to verify these in-app purchase call backs
        /// are valid.
        /// </summary>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// An interface for an Android custom in-app purchase Processor.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// This is invoked when a publisher receives an android custom in app purchase.
        /// </summary>
        /// <param name="purchase">An Android in-app purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
