// Stand-in for GoogleMobileAds.Api.AdRequest and its Builder: an empty request, as AdManager builds it.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }
}
