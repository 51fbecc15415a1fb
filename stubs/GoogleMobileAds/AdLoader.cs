// Stand-in for GoogleMobileAds.Api.AdLoader and its Builder (custom native template ads).
// LoadAd reaches no network: on a later frame it raises OnCustomNativeTemplateAdLoaded with the ad
// the host registered in NativeAdRegistry for this ad unit and template, else OnAdFailedToLoad
// with "no fill".
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdLoader
    {
        public string adUnitId, templateId;
        public event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public class Builder
        {
            AdLoader loader = new AdLoader();

            public Builder(string adUnitId) { loader.adUnitId = adUnitId; }

            public Builder ForCustomNativeAd(string templateId, Action<CustomNativeTemplateAd, string> onClick)
            {
                loader.templateId = templateId;
                return this;
            }

            public AdLoader Build() { return loader; }
        }

        public void LoadAd(AdRequest request)
        {
            NativeAdRegistry.requests.Add(adUnitId + "/" + templateId);
            Host.Later(() =>
            {
                CustomNativeTemplateAd ad = NativeAdRegistry.Find(adUnitId, templateId);
                if (ad != null)
                {
                    if (OnCustomNativeTemplateAdLoaded != null) OnCustomNativeTemplateAdLoaded(this, new CustomNativeEventArgs { nativeAd = ad });
                }
                else if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "no fill" });
            });
        }
    }
}
