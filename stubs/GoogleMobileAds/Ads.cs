/*
 * Stand-in for the Google Mobile Ads plug-in: banner and interstitial front-ends that serve no
 * ads. A load raises AdFailedToLoad with a message saying so; nothing is ever loaded or shown.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	public class BannerView {
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			Debug.Log("BannerView " + adUnitId + " at " + position);
		}

		public void Hide() => Debug.Log("BannerView.Hide");

		public void LoadAd(AdRequest request) =>
			AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad service here" });
	}

	public class InterstitialAd {
		public bool IsLoaded() => false;
		public void Show() => Debug.Log("InterstitialAd.Show");
	}
}
