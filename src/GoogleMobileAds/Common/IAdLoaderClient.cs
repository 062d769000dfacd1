namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Loader for custom native template ads. Results arrive only through the two events, not from
    /// LoadAd.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Raised when a custom native template ad is received.
        /// </summary>
        event System.EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Raised when an ad fails to be received.
        /// </summary>
        event System.EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Loads a native ad.
        /// </summary>
        /// <param name="request">The ad request for the ad.</param>
        void LoadAd(AdRequest request);
    }
}
