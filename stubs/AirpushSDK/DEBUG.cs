// Stand-in for Airpush's DEBUG logger: writes to Debug.Log.
using UnityEngine;

namespace AirpushSDK
{
    public static class DEBUG
    {
        public static void Log(string message) { Debug.Log(message); }
    }
}
