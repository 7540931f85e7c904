/*
 * Supplies the ad clients behind the shared banner and interstitial interfaces, passing each one
 * the caller's listener; both methods always build the Android implementations.
 */
namespace GoogleMobileAds
{
    using GoogleMobileAds.Android;
    using GoogleMobileAds.Common;

    internal class GoogleMobileAdsClientFactory
    {
        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(
            IAdListener listener)
        {            
            return new AndroidBannerClient(listener);
        }

        internal static IGoogleMobileAdsInterstitialClient
            GetGoogleMobileAdsInterstitialClient(IAdListener listener)
        {
            return new AndroidInterstitialClient(listener);
        }
    }
}
