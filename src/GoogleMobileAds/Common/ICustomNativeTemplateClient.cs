namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines an internal interface that client APIs can rely on to implement
    /// CustomNativeTemplateAd.cs
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Asset keys for the getters below come from GetAvailableAssetNames.
        /// </summary>
        string GetTemplateId();

        System.Byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        /// <summary>
        /// Reports a click on the named asset.
        /// </summary>
        void PerformClick(string assetName);

        void RecordImpression();
    }
}
