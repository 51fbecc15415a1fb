// Stand-in for Airpush's OverlayAdManager, the component on an overlay ad's object.
// OnOverlayDestroyed is raised when that object is destroyed (as the ad's close button does).
using System;
using UnityEngine;

namespace AirpushSDK
{
    public class OverlayAdManager : MonoBehaviour
    {
        public event Action OnOverlayDestroyed;
        public bool overlayShown, overlayClickable;

        public void ShowOverlayAd() { overlayShown = true; }
        public void EnableOverlayAdClick(bool enable) { overlayClickable = enable; }

        void OnDestroy() { if (OnOverlayDestroyed != null) OnOverlayDestroyed(); }
    }
}
