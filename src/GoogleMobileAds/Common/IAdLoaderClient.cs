namespace GoogleMobileAds.Common
{

    using GoogleMobileAds.Api;
    using System;

    /// <summary>
    /// Defines an internal interface that client APIs can rely on to implement
    /// AdLoader.cs
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Raised by the platform client when a load fails or a custom template ad arrives.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
