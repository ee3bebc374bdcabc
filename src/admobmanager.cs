/*
 * Shows a Google Mobile Ads banner at the bottom of the screen: Awake initializes the SDK with
 * appID, and RequestBanner builds, loads and, after 60 seconds, destroys a banner.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System.Collections;
public class admobmanager : MonoBehaviour
{
    public BannerView bannerView;
    public string appID=string.Empty;
    public string banner_ID= string.Empty; 

    void Awake()
    {
        MobileAds.Initialize(appID);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void RequestBanner()
    {
        //initializing bannerview
        bannerView = new BannerView(banner_ID, AdSize.Banner, AdPosition.Bottom);

        //requesting banner ad
        AdRequest request = new AdRequest.Builder().Build();

        //load ad
        bannerView.LoadAd(request);

        //start coroutine
        StartCoroutine(selfdestroy(bannerView));


    }

    /// <summary>
    /// Acts on the banner from the latest RequestBanner call, so RequestBanner must have run first.
    /// </summary>
    public void destroythebanner()
    {
        bannerView.Destroy();

    }
    private IEnumerator selfdestroy(BannerView banner)
    {
        yield return new WaitForSeconds(60);
        banner.Destroy();
    }

}
