/*
 * Keeps itself alive across scene loads and holds banner and interstitial ad fields. Start,
 * ShowBanner and HideBanner return early when GeneralScript reports isAmazon and otherwise do
 * nothing. RequestBanner builds a bottom smart banner, subscribes logging handlers, hides it and
 * loads an ad. ShowInterstitial shows an ad only once one has loaded.
 */
using UnityEngine;


using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;


public class iAdScript : MonoBehaviour
{
	public bool showOnTop = true;
	private BannerView bannerView;
	private InterstitialAd interstitial;

	void Start()
	{
		// Marks the object to be kept when a new scene loads.
		DontDestroyOnLoad (transform.gameObject);
		if (GeneralScript.instance.isAmazon) {
			return;
		}
	}

	public void ShowBanner()
	{
		if (GeneralScript.instance.isAmazon) {
			return;
		}

	}

	public void HideBanner()
	{
		if (GeneralScript.instance.isAmazon) {
			return;
		}

	}

	void Update()
	{
	}

	private void RequestBanner()
	{
		print ("RequestBanner()");
		string adUnitId = "unexpected_platform";
		
		// Create a smart banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		// Each handler subscribed here only prints the event it receives.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		// Load a banner ad.

		bannerView.Hide();
		bannerView.LoadAd(createAdRequest());
	}
	
	/// <summary>
	/// The request is built with no options set.
	/// </summary>
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.Build();
	}
	



	private void ShowInterstitial()
	{
		// When no ad has loaded yet, it only logs instead of showing one.
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}

	#region Banner callback handlers
	
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	#endregion
	
	#region Interstitial callback handlers
	
	/// <summary>
	/// These handlers mirror the banner ones and only print.
	/// </summary>
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: "
		      + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	
	#endregion
}
