/*
 * Event data carrying a CustomNativeTemplateAd through its nativeAd property.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeEventArgs() { }

        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
