// Stand-in for Airpush's Vast3DManager, the component on a 360 video ad's object. OnVast3DDestoryed
// is raised when that object is destroyed (as the ad's close button does).
using System;
using UnityEngine;

namespace AirpushSDK
{
    public class Vast3DManager : MonoBehaviour
    {
        public event Action OnVast3DDestoryed;
        public void ShowEndcard() { }
        public void EnableEndcardClick(bool enable) { }

        void OnDestroy() { if (OnVast3DDestoryed != null) OnVast3DDestoryed(); }
    }
}
