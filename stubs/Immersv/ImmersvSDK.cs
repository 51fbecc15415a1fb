// Stand-in for the Immersv VR ad SDK: the host sets IsAdReady and ends the shown ad with EndAd;
// AdCompleted is raised on a later frame.
using System;
using UnityEngine;

namespace Immersv
{
    public static class ImmersvSDK
    {
        public static class Ads
        {
            public static bool IsAdReady, IsShowing;
            public static event Action AdCompleted;

            public static void StartAd()
            {
                if (!IsAdReady) return;
                IsAdReady = false;
                IsShowing = true;
            }

            // The host's side: the viewer has watched the ad to its end.
            public static void EndAd()
            {
                if (!IsShowing) return;
                IsShowing = false;
                Host.Later(() => { if (AdCompleted != null) AdCompleted(); });
            }
        }
    }
}
