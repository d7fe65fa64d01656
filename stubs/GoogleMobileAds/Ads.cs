// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): no ad is ever served; a banner only remembers whether it is shown.
using System;

// Loaded, opening, closed and leaving events never happen: no ad is served.
#pragma warning disable 67

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
		public static readonly AdSize MediumRectangle = new AdSize();
	}

	public enum AdPosition { TopLeft, TopRight }

	public class AdRequest {

		public class Builder {
			public Builder AddTestDevice(string deviceId) {
				return this;
			}

			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class BannerView {

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		// Host side: whether the banner is on screen now.
		public bool IsShown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
		}

		public void LoadAd(AdRequest request) {
			if(OnAdFailedToLoad != null)
				OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
		}

		public void Show() {
			IsShown = true;
		}

		public void Hide() {
			IsShown = false;
		}
	}

	public class InterstitialAd {

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd(string adUnitId) {
		}

		public void LoadAd(AdRequest request) {
			if(OnAdFailedToLoad != null)
				OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
		}

		// Nothing is ever loaded here, so Show is never reached.
		public bool IsLoaded() {
			return false;
		}

		public void Show() {
		}

		// Nothing native is held here to release.
		public void Destroy() {
		}
	}
}
