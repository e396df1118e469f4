using System;


namespace GoogleMobileAds.Common
{
    // This interface will be called by the Mono front-end.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad object.
        void CreateInterstitialAd(string adUnitId);

        // Asynchronously loads a new interstitial ad.
        void LoadAd(Api.AdRequest request);

        // Returns a Boolean value indicating whether an interstitial ad is available.
        bool IsLoaded();

        // Displays the interstitial ad on the screen.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
