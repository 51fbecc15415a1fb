// Stand-in for GoogleMobileAds.Api.CustomNativeEventArgs and AdFailedToLoadEventArgs: what the
// AdLoader's events carry.
using System;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeTemplateAd nativeAd;
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }
}
