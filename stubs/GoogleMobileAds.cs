// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api). No network: loading an ad marks
// it loaded, Show marks it shown, Destroy marks it destroyed.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        public AdPosition position;
        public bool loaded, destroyed;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request) { loaded = true; }
        public void Destroy() { destroyed = true; }
    }

    public class InterstitialAd
    {
        public bool loaded, shown;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }
        public void Show() { shown = true; }
    }
}
