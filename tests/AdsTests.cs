/*
 * Checks that the banner shows at start, that an interstitial appears only once PauseHome leaves a
 * level, and that Leaderboard reports the stored top score.
 */
using Xunit;

public class AdsTests : Player
{
	[Fact]
	public void BannerAtStartInterstitialWhenAskedAndLeaderboardShowsTheBestScore()
	{
		Assert.Contains("Ad: banner shown", printed.ToString());
		Do("click Play", "click Btn_Stage2", "click Pause");
		Assert.DoesNotContain("Ad: interstitial shown", printed.ToString());
		Do("click PauseHome");
		Assert.Contains("Ad: interstitial shown", printed.ToString());

		Restart(("highscorePos1", 4321));
		Do("click Leaderboard");
		Assert.Contains("Leaderboard: leaderboard_high_score 4321", printed.ToString());
	}
}
