namespace GoogleMobileAds.Common
{
    // This interface will be called by the Mono front-end.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a BannerView object.
        void CreateBannerView(string adUnitId, Api.AdSize adSize,
                              Api.AdPosition position);

        // Asynchronously creates and loads a new banner ad.
        void LoadAd(Api.AdRequest request);

        // Displays the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
