namespace GoogleMobileAds.Api
{
/// <summary>
/// Result of an ad-initiated purchase; FinishPurchase completes it.
/// </summary>
public interface IInAppPurchaseResult
{
/// <summary>
/// Completes the in-app purchase.
/// </summary>
void FinishPurchase();

string ProductId { get;  }
}

}
