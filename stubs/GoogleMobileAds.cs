// Stand-in for the Google Mobile Ads plugin's Android side, an ad service: no ad network here.
// Loading makes an ad ready and tells the listener; showing prints which ad is shown.
using System;

namespace GoogleMobileAds.Common
{
	public interface IAdListener { void FireAdLoaded(); }
	public interface IGoogleMobileAdsBannerClient { void LoadAd(); void ShowBannerView(); }
	public interface IGoogleMobileAdsInterstitialClient { void LoadAd(); void ShowInterstitial(); }
}

namespace GoogleMobileAds.Android
{
	using GoogleMobileAds.Common;

	public class AndroidBannerClient : IGoogleMobileAdsBannerClient
	{
		readonly IAdListener listener;
		bool ready;
		public AndroidBannerClient(IAdListener listener) { this.listener = listener; }
		public void LoadAd() { ready = true; listener.FireAdLoaded(); }
		public void ShowBannerView() { if (ready) Console.WriteLine("Ad: banner shown"); }
	}

	public class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		readonly IAdListener listener;
		bool ready;
		public AndroidInterstitialClient(IAdListener listener) { this.listener = listener; }
		public void LoadAd() { ready = true; listener.FireAdLoaded(); }

		public void ShowInterstitial()
		{
			if (ready) Console.WriteLine("Ad: interstitial shown");
			ready = false;
		}
	}
}
