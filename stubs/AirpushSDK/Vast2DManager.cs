// Stand-in for Airpush's Vast2DManager, the component on a 2D video ad's object. OnVast2DDestoryed
// is raised when that object is destroyed (the host calls Close, as the ad's close button would).
using System;
using UnityEngine;

namespace AirpushSDK
{
    public class Vast2DManager : MonoBehaviour
    {
        public event Action OnVast2DDestoryed;
        public bool endcardShown, endcardClickable;

        public void ShowEndcard() { endcardShown = true; }
        public void EnableEndcardClick(bool enable) { endcardClickable = enable; }
        public void Close() { Destroy(gameObject); }

        void OnDestroy() { if (OnVast2DDestoryed != null) OnVast2DDestoryed(); }
    }
}
