// Stand-in for the ad network's interstitial client. No ad network is reached: LoadAd fills the ad
// at once, and ShowInterstitial prints the unit id it shows and uses the ad up.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
{
    private string adUnitId;
    private bool loaded;

    public void CreateInterstitialAd(string adUnitId)
    {
        this.adUnitId = adUnitId;
    }

    public void LoadAd(AdRequest request)
    {
        loaded = true;
    }

    public bool IsLoaded()
    {
        return loaded;
    }

    public void ShowInterstitial()
    {
        Console.WriteLine("interstitial: " + adUnitId);
        loaded = false;
    }

    public void DestroyInterstitial()
    {
    }

    public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey)
    {
    }
}
}
