// Stand-in for the Google Mobile Ads plugin's Android side, an ad service: no ad network here.
namespace GoogleMobileAds.Common
{
	public interface IAdListener { }
	public interface IGoogleMobileAdsBannerClient { }
	public interface IGoogleMobileAdsInterstitialClient { }
}

namespace GoogleMobileAds.Android
{
	using GoogleMobileAds.Common;

	public class AndroidBannerClient : IGoogleMobileAdsBannerClient
	{
		readonly IAdListener listener;
		public AndroidBannerClient(IAdListener listener) { this.listener = listener; }
	}

	public class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		readonly IAdListener listener;
		public AndroidInterstitialClient(IAdListener listener) { this.listener = listener; }
	}
}
