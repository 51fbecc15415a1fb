// Stand-in for Airpush's AdsManagerUtil: the ad types and the current one, which callers set.
namespace AirpushSDK
{
    public static class AdsManagerUtil
    {
        public enum AdType { vast2d, vast3d, overlay }

        public static AdType CurrentAdType;
    }
}
