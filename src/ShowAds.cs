using ChartboostSDK;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the ads between rounds: an AdMob interstitial that is loaded ahead of time, and a
/// Chartboost interstitial.
/// </summary>
public class ShowAds {
	public static readonly ShowAds Instance = new ShowAds ();
	// The game's AdMob ad unit for interstitials.
	public string interstitialId = "game-interstitial";
	InterstitialAd interstitial;

	public void InitializeAdmobInterstitial () {
		interstitial = new InterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowAdmobInterstitial () {
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}

	public void ShowChartboost () {
		Chartboost.showInterstitial (CBLocation.Default);
	}
}
