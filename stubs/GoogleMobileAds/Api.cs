// Stand-in for the Google Mobile Ads SDK: the service is never reached here. A request fills at
// once, and a shown interstitial is a line on standard output.
namespace GoogleMobileAds.Api
{
    using System;
    using GoogleMobileAds.Common;

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
    }

    /// <summary>
    /// An interstitial, shown once for each ad loaded into it.
    /// </summary>
    public class InterstitialAd : IGoogleMobileAdsInterstitialClient
    {
        private string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            CreateInterstitialAd(adUnitId);
        }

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

        public void Show()
        {
            ShowInterstitial();
        }

        public void ShowInterstitial()
        {
            if (loaded)
            {
                Console.WriteLine("AdMob interstitial shown: " + adUnitId);
                loaded = false;
            }
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }
    }
}
