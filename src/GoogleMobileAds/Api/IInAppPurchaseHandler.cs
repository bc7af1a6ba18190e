/*
 * Handles finished in-app purchases, validates SKUs and supplies the Android public key.
 */
namespace GoogleMobileAds.Api

{
    public interface IInAppPurchaseHandler
    {
	void OnInAppPurchaseFinished(IInAppPurchaseResult result);

	bool IsValidPurchase(string sku);

	string AndroidPublicKey { get; }
    }

}
