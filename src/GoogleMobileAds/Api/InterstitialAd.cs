using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
/// <summary>
/// A full-screen ad; each call is handed on to the ad network's client.
/// </summary>
public class InterstitialAd
{
    private IGoogleMobileAdsInterstitialClient client;

    public InterstitialAd(string adUnitId)
    {
        client = new InterstitialClient();
        client.CreateInterstitialAd(adUnitId);
    }

    public void LoadAd(AdRequest request)
    {
        client.LoadAd(request);
    }

    public bool IsLoaded()
    {
        return client.IsLoaded();
    }

    public void Show()
    {
        client.ShowInterstitial();
    }

    public void Destroy()
    {
        client.DestroyInterstitial();
    }
}
}
