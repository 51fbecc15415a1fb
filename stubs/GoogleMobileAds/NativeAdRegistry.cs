// The host's side of the GoogleMobileAds stand-in (no real SDK type): the native ads the ad server
// would answer with, per ad unit id and template id, and the loads requested ("unit/template").
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class NativeAdRegistry
    {
        static Dictionary<string, CustomNativeTemplateAd> ads = new Dictionary<string, CustomNativeTemplateAd>();
        public static List<string> requests = new List<string>();

        // Serves this ad to loads for the unit and template; returns it so the host can read it.
        public static CustomNativeTemplateAd Register(string adUnitId, string templateId,
            Dictionary<string, string> texts, Dictionary<string, Texture2D> textures)
        {
            CustomNativeTemplateAd ad = new CustomNativeTemplateAd(texts, textures);
            ads[adUnitId + "/" + templateId] = ad;
            return ad;
        }

        public static CustomNativeTemplateAd Find(string adUnitId, string templateId)
        {
            CustomNativeTemplateAd ad;
            return ads.TryGetValue(adUnitId + "/" + templateId, out ad) ? ad : null;
        }

        public static void Reset() { ads.Clear(); requests.Clear(); }
    }
}
