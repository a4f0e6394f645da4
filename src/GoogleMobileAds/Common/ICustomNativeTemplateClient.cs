using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    using Api;

    /// <summary>
    /// Assets are looked up by name. GetAvailableAssetNames lists the keys for GetText,
    /// GetImageByteArray and PerformClick. Images arrive as raw bytes that need decoding.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Returns the template id of the CustomNativeTemplateAd.
        string GetTemplateId();

        // Returns the image asset as a byte[].
        byte[] GetImageByteArray(string key);

        // Returns all available asset names, including images and strings.
        List<string> GetAvailableAssetNames();

        // Gets the string asset of the corresponding asset name.
        string GetText(string key);

        // Performs a click on the underlying UIView with the corresponding asset.
        void PerformClick(string assetName);

        // Records that the custom native template ad was displayed.
        void RecordImpression();
    }
}
