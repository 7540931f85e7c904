using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Common;

/// <summary>
/// Persists across scenes so the SendMessage calls to "GoogleMobileAdsObj" find it in every scene:
/// the banner, the interstitials, the leaderboard and the achievements.
/// </summary>
public class GoogleMobileAdsObj : MonoBehaviour, IAdListener
{
	const string leaderboardId = "leaderboard_high_score";

	IGoogleMobileAdsBannerClient banner;
	IGoogleMobileAdsInterstitialClient interstitial;

	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	void Start()
	{
		banner = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(this);
		banner.LoadAd();
		banner.ShowBannerView();
		interstitial = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
		interstitial.LoadAd();
	}

	public void ShowInterstitial()
	{
		interstitial.ShowInterstitial();
		interstitial.LoadAd();
	}

	public void show_leads()
	{
		Social.ReportScore(PlayerPrefs.GetInt("highscorePos1",0), leaderboardId, success => {});
		Social.ShowLeaderboardUI();
	}

	public void show_ach()
	{
		Social.ShowAchievementsUI();
	}

	public void unlock_ach(int n)
	{
		Social.ReportProgress("achievement_"+n, 100.0, success => {});
	}

	public void FireAdLoaded()
	{
		Debug.Log("Ad loaded");
	}
}
