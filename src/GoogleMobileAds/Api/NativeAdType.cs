/*
 * Lists the native ad kinds; only a custom template kind is defined.
 */
using GoogleMobileAds.Common;
using GoogleMobileAds.Common.MiniJSON;
using GoogleMobileAds.Native;

namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
