// Stand-in for Airpush's Vast3DManager, the component on a 360 video ad's object. OnVast3DDestoryed
// is raised when that object is destroyed (the host calls Close, as the ad's close button would).
using System;
using UnityEngine;

namespace AirpushSDK
{
    public class Vast3DManager : MonoBehaviour
    {
        public event Action OnVast3DDestoryed;
        public bool endcardShown, endcardClickable;

        public void ShowEndcard() { endcardShown = true; }
        public void EnableEndcardClick(bool enable) { endcardClickable = enable; }
        public void Close() { Destroy(gameObject); }

        void OnDestroy() { if (OnVast3DDestoryed != null) OnVast3DDestoryed(); }
    }
}
