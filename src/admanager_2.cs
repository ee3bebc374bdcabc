using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The fight game's ads: the banner comes from admobmanager, and this adds the interstitial shown
/// between end screens.
/// </summary>
public class admanager_2 : admobmanager
{
    public InterstitialAd interstitial;
    public string interstitial_ID = string.Empty;

    public void DestroyBanner()
    {
        destroythebanner();
    }

    public void RequestInterstitial()
    {
        //initializing interstitial
        interstitial = new InterstitialAd(interstitial_ID);

        //requesting interstitial ad
        AdRequest request = new AdRequest.Builder().Build();

        //load ad
        interstitial.LoadAd(request);
    }

    public void ShowInterstitial()
    {
        //only a loaded ad can be shown
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
