namespace GoogleMobileAds.Api
{
/// <summary>
/// The size of a banner ad.
/// </summary>
public class AdSize
{
}
}
