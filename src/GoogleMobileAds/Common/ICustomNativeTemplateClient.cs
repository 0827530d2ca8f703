/*
 * Access to one loaded custom template ad: its template id, image bytes and text by asset name,
 * its asset names, and reporting of clicks and impressions.
 */
using GoogleMobileAds.Native;
using UnityEngine;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        System.Collections.Generic.List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}
