/*
 * Client contract: loads an ad for a request, then raises an event for a loaded template ad or for
 * a failed load.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;
        void LoadAd(AdRequest request);
    }
}
