/*
 * Internal banner operations: creation takes the unit id, size and position, and the other calls
 * take no placement arguments.
 */
namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void DestroyBannerView();
        void HideBannerView();
        void LoadAd(AdRequest request);
        void ShowBannerView();
    }
}
