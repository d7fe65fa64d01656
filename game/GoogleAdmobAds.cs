using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleAdmobAds : MonoBehaviour
{
	private static int intrstVskipCount = 3;
	private static BannerView bannerView;
	private static BannerView rectangleView;
	private static InterstitialAd interstitial;
	private static GoogleAdmobAds instanceObj;
	public static bool isNoAds;
	private static int intrstVskipCounter;
	
	private static string savedScene = string.Empty;
	
	// Use this for initialization
	void Awake () 
	{
		instanceObj = this;
	}
	
	void Start () {
		if(rectangleView!=null)
			return;
		
		intrstVskipCounter = intrstVskipCount;
		
		isNoAds = GameDataScript.getNoAdsFlag();
		if(Debug.isDebugBuild)
		{
			isNoAds = false;
		}
		if(isNoAds)
		{
			return;
		}
		
		RequestBanner();
		RequestRectangle();
		rectangleView.Hide();
		RequestInterstitial();
		
		ShowBannerAd();
	}
	
	public static void ShowBannerAd()
	{
		if(isNoAds)
			return;
		
		HideRectangleAd();
		
		if(bannerView!=null)
		{
			bannerView.Show();
		}
	}
	
	public static void HideBannerAd()
	{
		if(isNoAds)
			return;
			
		if(bannerView!=null)
		{
			bannerView.Hide();
		}
	}
	
	public static void ShowRectangleAd()
	{
		if(isNoAds)
			return;
		
		HideBannerAd();
		
		if(rectangleView!=null)
		{
			rectangleView.Show();
		}
	}
	
	public static void HideRectangleAd()
	{
		if(isNoAds)
			return;
			
		if(rectangleView!=null)
		{
			rectangleView.Hide();
		}
	}
	
	public static void ShowInterstitialAd()
	{		
		if(isNoAds)
			return;
		
		HideBannerAd();
		HideRectangleAd();
		
		if(interstitial!=null)
		{
			if (interstitial.IsLoaded()) 
			{
				interstitial.Show();
			}
			else
			{
				MonoBehaviour.print("Interstitial is not ready yet.");
			}
		}		
	}
	
	private void RequestBanner()
	{
		if(isNoAds)
			return;
		
		#if UNITY_EDITOR
						string adUnitId = "unused";
		#elif UNITY_ANDROID
					    string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		#elif UNITY_IPHONE
					    string adUnitId = "unused";
		#else
						string adUnitId = "unused";
		#endif

		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.TopLeft);
		
		// Register for ad events.
		bannerView.OnAdLoaded += HandleAdLoaded;
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		bannerView.OnAdOpening += HandleAdOpened;
		bannerView.OnAdClosed += HandleAdClosed;
		bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
		
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}
	
	private void RequestRectangle()
	{
		if(isNoAds)
			return;
		
		#if UNITY_EDITOR
						string adUnitId = "unused";
		#elif UNITY_ANDROID
					    string adUnitId = "YOUR_RECTANGLE_AD_UNIT_ID";
		#elif UNITY_IPHONE
					    string adUnitId = "unused";
		#else
						string adUnitId = "unused";
		#endif

		rectangleView = new BannerView(adUnitId, AdSize.MediumRectangle, AdPosition.TopRight);
		
		// Register for ad events.
		rectangleView.OnAdLoaded += HandleAdLoaded;
		rectangleView.OnAdFailedToLoad += HandleAdFailedToLoad;
		rectangleView.OnAdOpening += HandleAdOpened;
		rectangleView.OnAdClosed += HandleAdClosed;
		rectangleView.OnAdLeavingApplication += HandleAdLeftApplication;
		
		// Load a banner ad.
		rectangleView.LoadAd(createAdRequest());
	}
	
	private void RequestInterstitial()
	{
		if(isNoAds)
			return;
		
		#if UNITY_EDITOR
						string adUnitId = "unused";
		#elif UNITY_ANDROID
					    string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		#elif UNITY_IPHONE
					    string adUnitId = "unused";
		#else
						string adUnitId = "unused";
		#endif
		
		 interstitial = new InterstitialAd(adUnitId);
		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
		
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}
	
	// Create an ad request with test devices.
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
	        	.AddTestDevice("SIMULATOR")      // Simulator.
	        	.AddTestDevice("YOUR_TEST_DEVICE_ID")  // Test Device ID
	        	.Build();
	}

	// Called when an ad request has successfully loaded.
	public void HandleAdLoaded(object sender, EventArgs args)
	{
	}

	// Called when an ad request failed to load.
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}

	// Called when an ad is clicked.
	public void HandleAdOpened(object sender, EventArgs args)
	{
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
	}

	// Called when the user returned from the app after an ad click.
	public void HandleAdClosed(object sender, EventArgs args)
	{
	}

	// Called when the ad click caused the user to leave the application.
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
	}

	// Called when an interstitial ad request is received.
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
		
	}

	// Called when an interstitial ad request failed to load.
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
		
		
		AudioListener.pause = false;
	}

	// Called when the interstitial ad is clicked.
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
		AudioListener.pause = false;
	}

	// Called when the interstitial ad is closed.
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
		interstitial.Destroy();
		RequestInterstitial();
		
		AudioListener.pause = false;
	}

	// Called when the ad click caused the user to leave the application.
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
	
}
