/*
 * Drives the main menu with Do and Restart, then reads the printed screens, PlayerPrefs and the
 * camera's volume. It covers first-run sound and music settings and their toggles, the high-score
 * table, level-selection paging and locking, the quit panel and its store links, Share, and the
 * Back key stepping back through the panels.
 */
using System;
using UnityEngine;
using Xunit;

public class MainMenuTests : Player
{
	[Fact]
	public void FirstRunTurnsSoundAndMusicOnAndTheCameraFollowsMusic()
	{
		// With no saved settings both start at 1, and the camera's volume of 1 follows Music being
		// on.
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1f, Camera.main.audio.volume);
		var screen = Do("click Settings");
		// Sprite name sound means on and sound1 means off, and likewise music and music1.
		Assert.Contains("[Sound] (sound)", screen);
		Assert.Contains("[Music] (music)", screen);

		Restart(("Sound", 0), ("Music", 0));
		Assert.Equal(0f, Camera.main.audio.volume);
		screen = Do("click Settings");
		Assert.Contains("[Sound] (sound1)", screen);
		Assert.Contains("[Music] (music1)", screen);
	}

	[Fact]
	public void SettingsToggleSoundAndMusic()
	{
		Assert.Contains("[Sound] (sound1)", Do("click Settings", "click Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Contains("[Sound] (sound)", Do("click Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));

		Assert.Contains("[Music] (music1)", Do("click Music"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal(0f, Camera.main.audio.volume);
		Do("click Music");
		Assert.Equal(1f, Camera.main.audio.volume);
		Assert.Contains("== MainMenu ==", Do("click SettingsBack"));
	}

	[Fact]
	public void HighScoresShowTheTableBestFirst()
	{
		Restart(("highscorePos1", 900), ("highscorePos2", 700), ("highscorePos3", 500), ("highscorePos4", 300), ("highscorePos5", 100));
		Assert.Contains("Score1: 900\nScore2: 700\nScore3: 500\nScore4: 300\nScore5: 100", Do("click HighScores"));
		Assert.Contains("== MainMenu ==", Do("click HighScoreBack"));
	}

	[Fact]
	public void LevelSelectionUnlocksUpToProgressAndPages()
	{
		var screen = Do("click Play");
		// With default progress, button n shows level n − 1 on the first page. So Btn_Stage2 is
		// level 1 and unlocked, and Btn_Stage3 is level 2 and locked.
		Assert.Contains("[Btn_Stage2] (level_box): 1", screen);
		Assert.Contains("[Btn_Stage3] (level_locked): 2", screen);
		Do("click Btn_Stage3");
		Assert.Contains("Btn_Stage3 is locked", printed.ToString());
		// PreviousPage on the first page leaves it unchanged.
		Assert.Contains("[Btn_Stage1] (level_box): 0", Do("click PreviousPage", "wait 0.2"));

		Assert.Contains("[Btn_Stage1] (level_box): 0", Do("click NextPage"));
		// The page turns only after a delay. Right after NextPage, Btn_Stage1 still shows 0; six
		// frames later it shows 8, the first level of the second page.
		Assert.Contains("[Btn_Stage1] (level_locked): 8", Do("wait 0.12"));
		Assert.Contains("[Btn_Stage1] (level_box): 0", Do("click PreviousPage", "wait 0.12"));
		Assert.Contains("== MainMenu ==", Do("click LevelSelectionBack"));
	}

	[Fact]
	public void LevelSelectionOpensOnTheHighestUnlockedPageAndPlaysTheStagePressed()
	{
		Restart(("TotalUnlockedStages", 11));
		var screen = Do("click Play");
		// With 11 unlocked, the second page opens, where Btn_Stage4 is 8 + 4 − 1 = 11.
		Assert.Contains("[Btn_Stage4] (level_box): 11", screen);
		Assert.Contains("[Btn_Stage5] (level_locked): 12", screen);
		Assert.Contains("Level: 11", Do("click Btn_Stage4"));
		Assert.Equal(11, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void NextPageStopsPastTheLastPage()
	{
		Restart(("TotalUnlockedStages", 5257));
		// With 5257 unlocked, the menu opens on the page where Btn_Stage1 is 8 × 657 = 5256.
		// NextPage from there leaves it unchanged.
		Assert.Contains("[Btn_Stage1] (level_box): 5256", Do("click Play", "click NextPage", "wait 0.2"));
	}

	[Fact]
	public void QuitPanelOpensStorePagesReturnsAndQuits()
	{
		Assert.Contains("== QuitPanel ==", Do("click Quit", "click Game1", "click Game2", "click Game3"));
		// Game1, Game2 and Game3 each open one store page, and splitting on the prefix counts
		// them.
		Assert.Equal(3, printed.ToString().Split("OpenURL: https://play.google.com/store/apps/details?id=").Length - 1);
		Assert.Contains("== MainMenu ==", Do("click No"));
		Assert.False(Engine.quit);
		Do("click Quit", "click Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void RateUsMoreGamesAndShareOpenTheStore()
	{
		const string store = "https://play.google.com/store/apps/details?id=com.dranero.crazy.bubble.shooting";
		Do("click RateUs", "click MoreGames", "click Share");
		Assert.Contains("OpenURL: " + store, printed.ToString());
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=", printed.ToString());
		Assert.Contains("OpenURL: mailto:?subject=", printed.ToString());
		Assert.Contains(Uri.EscapeDataString(store), printed.ToString());
	}

	[Fact]
	public void SoundsPlayWhileMusicIsOnAndTheSoundManagerOutlivesScenes()
	{
		Do("click Settings");
		Assert.Contains("Sound: btnClick", printed.ToString());
		Do("click Music");
		// Music is now off. Clearing the output lets the next check see only sounds played from
		// here on.
		printed.GetStringBuilder().Clear();
		Do("click SettingsBack", "click Play", "click Btn_Stage1", "lose");
		Assert.DoesNotContain("Sound:", printed.ToString());

		Restart(("Music", 1));
		Do("click Play", "click Btn_Stage1", "win", "click CompletedHome", "click Play", "click Btn_Stage1", "lose");
		Assert.Contains("Sound: gameComplete", printed.ToString());
		Assert.Contains("Sound: gameOver", printed.ToString());
		Assert.True(GameObject.Find("SoundManager"));
	}

	[Fact]
	public void BackTakesOneStepFromEachPanelAndQuitsFromTheQuitPanel()
	{
		foreach (var panel in new[] { "Settings", "HighScores", "Play" })
		{
			// Back from each panel returns to the main menu, and back from there opens the quit
			// panel rather than quitting.
			Assert.Contains("== MainMenu ==", Do("click " + panel, "back"));
			Assert.Contains("== QuitPanel ==", Do("back"));
			Assert.False(Engine.quit);
			Assert.Contains("== MainMenu ==", Do("click No"));
		}
		// The first back opens the quit panel and the second quits.
		Do("back", "back");
		Assert.True(Engine.quit);
	}
}
