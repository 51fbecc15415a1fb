// Stand-in for Airpush's VideoPlaybackBehaviour, the video player inside a video ad's object:
// SetVideoURLState keeps whether the ad's video URL has arrived.
using UnityEngine;

namespace AirpushSDK
{
    public class VideoPlaybackBehaviour : MonoBehaviour
    {
        public bool urlReady;

        public void SetVideoURLState(bool state) { urlReady = state; }
    }
}
