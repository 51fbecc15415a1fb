// Stand-in for GoogleMobileAds.Api.AdPosition: where a banner or native ad sits on screen.
namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }
}
