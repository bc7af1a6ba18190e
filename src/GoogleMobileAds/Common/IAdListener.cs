/*
 * Callbacks fired through an ad's lifecycle, from loading to leaving the app.
 */
namespace GoogleMobileAds.Common

{
internal interface IAdListener
{
void FireAdLoaded();
void FireAdFailedToLoad(string message);
void FireAdOpened();
void FireAdClosing();
void FireAdClosed();
void FireAdLeftApplication();
}
}
