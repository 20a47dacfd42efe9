/*
 * Internal callbacks, one per ad lifecycle event; only the load failure carries a message.
 */
namespace GoogleMobileAds.Common
{
    internal interface IAdListener
    {
        void FireAdClosed();
        void FireAdClosing();
        void FireAdFailedToLoad(string message);
        void FireAdLeftApplication();
        void FireAdLoaded();
        void FireAdOpened();
    }
}
