/*
 * Names the native ad kinds; CustomTemplate is the only one.
 */
namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    public enum NativeAdType
    {
        CustomTemplate
    };
}
