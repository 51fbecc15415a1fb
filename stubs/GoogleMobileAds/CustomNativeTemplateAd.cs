// Stand-in for GoogleMobileAds.Api.CustomNativeTemplateAd: the texts and textures of a native ad
// that the host registered; a missing key reads null. RecordImpression counts impressions.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class CustomNativeTemplateAd
    {
        public Dictionary<string, string> texts;
        public Dictionary<string, Texture2D> textures;
        public int impressions;

        public CustomNativeTemplateAd(Dictionary<string, string> texts, Dictionary<string, Texture2D> textures)
        {
            this.texts = texts ?? new Dictionary<string, string>();
            this.textures = textures ?? new Dictionary<string, Texture2D>();
        }

        public string GetText(string key)
        {
            string value;
            return texts.TryGetValue(key, out value) ? value : null;
        }

        public Texture2D GetTexture2D(string key)
        {
            Texture2D value;
            return textures.TryGetValue(key, out value) ? value : null;
        }

        public void RecordImpression() { impressions++; }
    }
}
