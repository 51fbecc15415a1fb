// Stand-in for Airpush's AirPushAdHelper (the bridge to the native Airpush SDK); no network.
// AirSmartWallAd(type) caches an ad of that type on the next frame, unless the host set noFill.
// AirShowCachedAd(type) uses up the cached ad and, on the next frame, sends onAdReceived(type) then
// onAdLoaded(type) to every active scene object (those with the method answer); with no cached ad
// of that type it sends onError(message).
// The older callbacks go out too: onAdCached when a request is cached, and with a shown ad
// onURLReceived("true") (video) or onOverlayTagReceived("true") (overlay).
using System.Collections.Generic;
using UnityEngine;

namespace AirpushSDK
{
    public class AirPushAdHelper
    {
        // Host side: the cached ad types, and whether requests find no ad.
        public static List<string> cached = new List<string>();
        public static bool noFill;

        public static void Reset() { cached.Clear(); noFill = false; }

        public void AirSmartWallAd(string adType)
        {
            Host.Later(() =>
            {
                if (noFill) return;
                if (!cached.Contains(adType)) cached.Add(adType);
                Send("onAdCached", adType);
            });
        }

        public void AirShowCachedAd(string adType)
        {
            bool had = cached.Remove(adType);
            Host.Later(() =>
            {
                if (had)
                {
                    Send("onAdReceived", adType);
                    Send("onAdLoaded", adType);
                    Send(adType == "overlay" ? "onOverlayTagReceived" : "onURLReceived", "true");
                }
                else Send("onError", "no cached ad of type " + adType);
            });
        }

        static void Send(string method, string arg)
        {
            foreach (GameObject g in World.objects.ToArray()) g.SendMessage(method, arg);
        }
    }
}
