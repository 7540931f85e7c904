/*
 * Runs the main menu as a small state machine. Flags record which panel is open, and the panel
 * buttons switch panels by setting those flags and toggling the panel objects. Escape steps back
 * one level: from a sub-panel to the main panel, from the main panel to the quit panel, and from
 * the quit panel out of the app. On start it defaults the Sound and Music settings to 1 and shows
 * matching sprites. Each toggle flips its setting between 1 and 0, and the Music toggle also sets
 * the camera volume.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour 
{
	public	Share		refShare;

	public	GameObject	menu_MainMenu;
	public	GameObject	menu_settings;
	public  GameObject menu_highScore;
	public GameObject menu_levelSelection;

	/// <summary>
	/// Each panel button sets its own flag and clears isMainMenu, so the flags name the open panel.
	/// </summary>
	public	bool	isMainMenu;
	private	bool	isSettingMenu;
	private bool isHighScoreMenu;
	private bool isLevelSelection;

	/// <summary>
	/// Public so that QuitMenu can clear it and restore isMainMenu when the player declines to
	/// quit.
	/// </summary>
	public bool 	isExitMenu;
	public	GameObject	menu_Quit;


	public UISprite _sound;
	public UISprite _music;

	public static bool isgoogleAnalytics = false;

	void Update ()
	{
		// Escape on Android is the back button. The checks run in sequence without else, so the
		// branch that sets isExitMenu returns at once, and one press takes one step.
		if (Input.GetKeyDown(KeyCode.Escape))
		{

			// From the main panel, Escape opens the quit panel and requests an interstitial
			// instead of quitting.
			if(isMainMenu)
			{
				isMainMenu = false;
				isExitMenu = true;
				GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
				menu_MainMenu.SetActive(false);
				menu_Quit.SetActive(true);
				if(GameObject.Find("GoogleMobileAdsObj") )
				{
					GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
					Debug.Log("Ads Obj Found !");
				}
				return;
			}
			// The sub-panel branches fall through without returning. They set only isMainMenu, and
			// the isMainMenu check has already run, so the same press goes no further.
			if(isSettingMenu)
			{
				isSettingMenu = false;
				isMainMenu = true;
				GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
				menu_MainMenu.SetActive(true);
				menu_settings.SetActive(false);
			}
			if(isHighScoreMenu)
			{
				isHighScoreMenu = false;
				isMainMenu = true;
				GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
				menu_MainMenu.SetActive(true);
				menu_highScore.SetActive(false);
			}

			if(isLevelSelection)
			{
				isLevelSelection = false;
				isMainMenu = true;
				GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
				menu_MainMenu.SetActive(true);
				menu_levelSelection.SetActive(false);
			}
			
			// True only once the quit panel is open, so a second Escape there exits the app.
			if(isExitMenu)
			{
				GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
				Application.Quit();
			}
			
		}
		
	}

	public void PlayBtnAudio()
	{
	}

	public void BtnPressed_Start()
	{
		isLevelSelection = true;
		isMainMenu = false;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		menu_MainMenu.SetActive(false);
		menu_levelSelection.SetActive(true);
	}
	// LeaderBoard and Achievements call
	public void Btn_LeaderBoard()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		if(GameObject.Find("GoogleMobileAdsObj")){
			GameObject.Find("GoogleMobileAdsObj").SendMessage("show_leads");
		}
	}
	
	public void Btn_Achievements()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		if(GameObject.Find("GoogleMobileAdsObj")){
			GameObject.Find("GoogleMobileAdsObj").SendMessage("show_ach");
		}
	}

	public void LevelSelectionBackBtn()
	{
		isLevelSelection = false;
		isMainMenu = true;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		menu_MainMenu.SetActive(true);
		menu_levelSelection.SetActive(false);
	}


	public	void BtnPressed_Share()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);

		refShare.CallToShareMethod();
	}


	public	void BtnPressed_Setting()
	{
		isSettingMenu = true;
		isMainMenu = false;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		menu_MainMenu.SetActive(false);
		menu_settings.SetActive(true);
	}

	public void BtnPressed_RateUs()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		// Opens a store page in the system browser.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dranero.crazy.bubble.shooting");
	}

	public void BtnPressed_MoreGames()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Dranero+Studio");
	}

	public	void BtnPressed_HighScore()
	{
		isHighScoreMenu = true;
		isMainMenu = false;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		menu_MainMenu.SetActive(false);
		menu_highScore.SetActive(true);

	}

	/// <summary>
	/// Mirrors the Escape path from the main panel: opens the quit panel and requests an
	/// interstitial.
	/// </summary>
	public	void BtnPressed_Qiut()
	{
		isMainMenu = false;
		isExitMenu = true;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		menu_MainMenu.SetActive(false);
		menu_Quit.SetActive(true);
		if(GameObject.Find("GoogleMobileAdsObj")){GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");Debug.Log("Ads Obj Found !");}

	}

	public	void SettingsMenu_Quit()
	{
		isSettingMenu = false;
		isMainMenu = true;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		menu_MainMenu.SetActive(true);
		menu_settings.SetActive(false);
	}

	public	void HighScore_Quit()
	{
		isHighScoreMenu = false;
		isMainMenu = true;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		menu_MainMenu.SetActive(true);
		menu_highScore.SetActive(false);
	}
	void Start()
	{
		isMainMenu = true;
		// On first run this defaults Sound to on, so later GetInt calls with no default read 1.
		if(!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetInt("Sound",1);
		}
		// A stored value other than 0 or 1 leaves the sprite as it is.
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			_sound.spriteName = "sound";
		}
		else if(PlayerPrefs.GetInt("Sound") == 0)
		{
			_sound.spriteName = "sound1";
		}


		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetInt("Music",1);
		}
		if(PlayerPrefs.GetInt("Music") == 1)
		{
			_music.spriteName = "music";
		}
		else if(PlayerPrefs.GetInt("Music") == 0)
		{
			_music.spriteName = "music1";
		}
		// A Music value of 1 or 0 gives full or zero volume on the main camera's audio source.
		Camera.main.audio.volume = PlayerPrefs.GetInt("Music");
	}

	public void BtnPressed_Sound()
	{
		// The click plays before the toggle, and SoundManager gates it on Music, not Sound.
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			_sound.spriteName = "sound1";
			PlayerPrefs.SetInt("Sound",0);
		}
		else if(PlayerPrefs.GetInt("Sound") == 0)
		{
			_sound.spriteName = "sound";
			PlayerPrefs.SetInt("Sound",1);
		}
	}

	public void BtnPressed_Music()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		// Each press flips 1 and 0. A value other than these changes nothing.
		if(PlayerPrefs.GetInt("Music") == 1)
		{
			_music.spriteName = "music1";
			PlayerPrefs.SetInt("Music",0);
		}
		else if(PlayerPrefs.GetInt("Music") == 0)
		{
			_music.spriteName = "music";
			PlayerPrefs.SetInt("Music",1);
		}
		// The volume is reapplied after the flip, so the change is heard at once.
		Camera.main.audio.volume = PlayerPrefs.GetInt("Music");
	}                                                                    
}
