/*
 * Plays levels and checks the HUD's level, pausing and its timing, replay and home buttons, the
 * high-score table after a win or loss, the unlock on NextLevel, and the first achievement.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlaySceneTests : Player
{
	[Fact]
	public void HudShowsTheSelectedLevelEveryFrameAndTheCameraFollowsSound()
	{
		// Sound off also mutes the play scene's camera. Btn_Stage2 on the first page is level 1.
		Assert.Contains("Level: 1", Do("click Settings", "click Sound", "click SettingsBack", "click Play", "click Btn_Stage2"));
		Assert.Equal(0f, Camera.main.audio.volume);
		PlayerPrefs.SetInt("SelectedLevel", 5);
		// The HUD rereads SelectedLevel every frame, so one 0.02 s frame shows a value set outside
		// the game.
		Assert.Contains("Level: 5", Do("wait 0.02"));
	}

	[Fact]
	public void PauseFreezesTheGameAndResumeUnpausesHalfASecondLater()
	{
		Do("click Play", "click Btn_Stage1");
		Assert.Contains("== Paused_Menu ==", Do("click Pause"));
		Assert.Equal("UIRoot", GameObject.Find("Paused_Menu").transform.parent.gameObject.tag);
		Assert.True(Board().gamepaused);
		// Pause stops game time by setting timeScale to 0.
		Assert.Equal(0f, Time.timeScale);

		Do("click Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Board().gamepaused);
		// Resume restores timeScale at once, but the board stays paused for half a second with the
		// menu still on screen. After a further 0.1 s the menu is gone.
		Assert.Contains("== Paused_Menu ==", Do("wait 0.5"));
		Assert.False(Board().gamepaused);
		Assert.DoesNotContain("Paused_Menu", Do("wait 0.1"));
	}

	[Fact]
	public void PauseMenuReplayRestartsTheLevelAndHomeGoesToTheMainMenu()
	{
		Do("click Play", "click Btn_Stage2", "click Pause");
		var board = Board();
		var screen = Do("click PauseReplay");
		// A reference kept from before reads false once the scene reload has destroyed its object.
		Assert.False(board);
		Assert.DoesNotContain("Paused_Menu", screen);
		Assert.Contains("Level: 1", screen);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("== MainMenu ==", Do("click Pause", "click PauseHome"));
	}

	[Fact]
	public void HudReplayStartsTheSameLevelAfresh()
	{
		Do("click Play", "click Btn_Stage2");
		var board = Board();
		Assert.Contains("Level: 1", Do("click Replay"));
		Assert.False(board);
		Assert.True(Board());
	}

	[Fact]
	public void LevelCompleteScoresInsertsIntoTheTableAndNextUnlocksTheNextStage()
	{
		Restart(("TotalUnlockedStages", 3), ("highscorePos1", 800), ("highscorePos2", 300), ("highscorePos3", 200));
		var screen = Do("click Play", "click Btn_Stage4", "win");
		Assert.Contains("CompletedLevel: 3", screen);
		int score = Number("Score");
		Assert.InRange(score, 5 * 80, 5 * 99);
		// The new score enters at place 2 below 800. 300 and 200 each move down a place, and place
		// 5 gets the 0 that place 4 held.
		Assert.Equal(new[] { 800, score, 300, 200, 0 }, new[] { 1, 2, 3, 4, 5 }.Select(i => PlayerPrefs.GetInt("highscorePos" + i)));

		screen = Do("click NextLevel");
		Assert.Contains("Level: 4", screen);
		Assert.DoesNotContain("GameCompleted", screen);
		// Finishing the highest unlocked level, 3, unlocks level 4, and NextLevel selects it.
		Assert.Equal(4, PlayerPrefs.GetInt("TotalUnlockedStages"));
		Assert.Equal(4, PlayerPrefs.GetInt("SelectedLevel"));
	}

	[Fact]
	public void AnOlderLevelUnlocksNothingAndTheScreensReplayAndGoHome()
	{
		Restart(("TotalUnlockedStages", 3));
		// With 3 unlocked, winning level 1 and pressing NextLevel plays level 2 and leaves the
		// unlock count at 3.
		Assert.Contains("Level: 2", Do("click Play", "click Btn_Stage2", "win", "click NextLevel"));
		Assert.Equal(3, PlayerPrefs.GetInt("TotalUnlockedStages"));

		var board = Board();
		var screen = Do("win", "click CompletedReplay");
		Assert.False(board);
		Assert.Contains("Level: 2", screen);
		Assert.DoesNotContain("GameCompleted", screen);
		Assert.Contains("== MainMenu ==", Do("click Play", "click Btn_Stage1", "win", "click CompletedHome"));
	}

	[Fact]
	public void GameOverRaisesTheBestScoreOnlyWhenBeaten()
	{
		Do("click Play", "click Btn_Stage2", "lose");
		Assert.InRange(PlayerPrefs.GetInt("highscorePos1"), 3 * 80, 3 * 99);

		Restart(("highscorePos1", 100000));
		var screen = Do("click Play", "click Btn_Stage2", "lose");
		Assert.InRange(Number("GameOverScore"), 3 * 80, 3 * 99);
		Assert.Contains("BestScore: 100000", screen);
		Assert.Equal(100000, PlayerPrefs.GetInt("highscorePos1"));
		var board = Board();
		Assert.Contains("Level: 1", Do("click GameOverReplay"));
		Assert.False(board);
		Assert.Contains("== MainMenu ==", Do("lose", "click GameOverHome"));
	}

	[Fact]
	public void WinningLevelTenUnlocksTheFirstAchievement()
	{
		Restart(("TotalUnlockedStages", 10));
		// With 10 unlocked, the second page opens, so Btn_Stage2 is level 9, and winning it does
		// not unlock ach_1.
		Do("click Play", "click Btn_Stage2", "win");
		Assert.Equal(0, PlayerPrefs.GetInt("ach_1"));
		Assert.Contains("CompletedLevel: 10", Do("click NextLevel", "win"));
		Do("click CompletedHome", "click Achievements");
		Assert.Equal(1, PlayerPrefs.GetInt("ach_1"));
		Assert.Equal(0, PlayerPrefs.GetInt("ach_2"));
		Assert.Contains("Achievements: achievement_1 100%", printed.ToString());
	}
}
