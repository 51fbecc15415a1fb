// Stand-in for Airpush's Vast2DManager, the component on a 2D video ad's object. OnVast2DDestoryed
// is raised when that object is destroyed (as the ad's close button does).
using System;
using UnityEngine;

namespace AirpushSDK
{
    public class Vast2DManager : MonoBehaviour
    {
        public event Action OnVast2DDestoryed;
        public void ShowEndcard() { }
        public void EnableEndcardClick(bool enable) { }

        void OnDestroy() { if (OnVast2DDestoryed != null) OnVast2DDestoryed(); }
    }
}
