/*
 * Runs the level-complete screen. On start it plays the completion clip, shows the level and a
 * random score, merges that score into the five-slot high-score table in PlayerPrefs, and unlocks
 * any level-count achievements. Next, Replay and Home all reset time scale and play the click
 * sound. Next then advances progress and asks the Controller's BubbleManager for the next level,
 * Replay reloads the scene, and Home loads MainMenu. All three then ask the GoogleMobileAdsObj
 * object, if found, for an interstitial.
 */
using UnityEngine;

public class GameCompleted : MonoBehaviour 
{
	public UILabel _label_score;
	public UILabel _label_level;


	void Start ()
	{
		GameObject.Find("SoundManager").SendMessage("GameCompleted_Clip",SendMessageOptions.DontRequireReceiver);
		_label_level.text =PlayerPrefs.GetInt("SelectedLevel",1)+"";
		// Random.Range with ints excludes its upper bound, so the factor is 80 to 99. At level 3
		// the score falls between 400 and 495.
		int score =((PlayerPrefs.GetInt("SelectedLevel",1)+2)  * Random.Range(80, 100));
		_label_score.text =score+"";
		// Inserts the score into a table kept high to low. At the first slot it beats, it takes
		// that slot and carries the displaced value down the table. Example: a table of
		// 500,400,300,200,100 with a score of 350 becomes 500,400,350,300,200, and the 100 drops
		// off.
		for (int i = 1; i <=5; i++) 
		{
			int temp =0;
			// Unwritten slots read as 0, so on an empty table the first score lands in slot 1 and
			// the carried 0 beats nothing below.
			if(PlayerPrefs.GetInt("highscorePos"+i) < score)
			{
				temp = PlayerPrefs.GetInt("highscorePos"+i);
				PlayerPrefs.SetInt("highscorePos"+i,score);
				score = temp;
			}
		}
		// Runs while SelectedLevel still names the level just finished, because only Next advances
		// it.
		check_for_distance_ach();
	}
	
	public void BtnPressed_Next()
	{
		Time.timeScale = 1f;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		// The unlocked count grows only when the finished level is the newest unlocked one, so
		// replaying an older level unlocks nothing. Example: selected 4 and unlocked 4 become
		// unlocked 5 and selected 5.
		if(PlayerPrefs.GetInt("SelectedLevel",1) == PlayerPrefs.GetInt("TotalUnlockedStages",1))
		{
			Debug.Log("Selected Level : "+PlayerPrefs.GetInt("SelectedLevel",1));
			Debug.Log("Total Unlocked Stages : "+PlayerPrefs.GetInt("TotalUnlockedStages",1));
			PlayerPrefs.SetInt("TotalUnlockedStages",PlayerPrefs.GetInt("TotalUnlockedStages",1)+1);
		}
		PlayerPrefs.SetInt("SelectedLevel",PlayerPrefs.GetInt("SelectedLevel",1)+1);
		
		// BubbleManager is looked up through the Controller tag each time, and the next-level call
		// runs only if the component is present.
		if (GameObject.FindGameObjectWithTag ("Controller").GetComponent<BubbleManager> () != null)
		{
			GameObject.FindGameObjectWithTag ("Controller").GetComponent<BubbleManager> ().CallToLoadNextLevel();
		}
		GameObject.FindGameObjectWithTag("Controller").GetComponent<BubbleManager> ().gameStarts = false;
		GameObject.FindGameObjectWithTag("Controller").GetComponent<BubbleManager> ().gameCompleted = false;
		// Destroy takes effect at the end of the frame, so the ad request below still runs.
		Destroy (gameObject);
		if(GameObject.Find("GoogleMobileAdsObj")){
			GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
			Debug.Log("Ads Obj Found !");
		}
	}

	public void BtnPressed_Replay()
	{
		Time.timeScale = 1f;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		// Reloading the loaded scene's index restarts the level. The load finishes after this
		// frame, so the lines that follow still run.
		Application.LoadLevel(Application.loadedLevel);
		if(GameObject.Find("GoogleMobileAdsObj")){
			GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
			Debug.Log("Ads Obj Found !");
		}

	}

	public void BtnPressed_Home()
	{
		Time.timeScale = 1f;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		Application.LoadLevel("MainMenu");
		if(GameObject.Find("GoogleMobileAdsObj")){
			GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
			Debug.Log("Ads Obj Found !");
		}
	}

	// Unlock achievements by reached level
	public void check_for_distance_ach()
	{
		// Each of the eleven blocks pairs a level threshold, from 10 up to 2000, with an index.
		// The ach_n flag makes each unlock fire once, and ach_unlocked_n is written with it. The
		// flag is stored before the ads object is looked up, so if that object is absent the
		// unlock message is never sent later.
		if (PlayerPrefs.GetInt ("ach_1", 0) == 0 && PlayerPrefs.GetInt ("SelectedLevel",1) >= 10) {
			PlayerPrefs.SetInt("ach_1",1);
			PlayerPrefs.SetInt("ach_unlocked_1",1);
			if(GameObject.Find("GoogleMobileAdsObj")){
				GameObject.Find("GoogleMobileAdsObj").SendMessage("unlock_ach",1);
			}
		}
		if (PlayerPrefs.GetInt ("ach_2", 0) == 0 && PlayerPrefs.GetInt ("SelectedLevel",1) >= 50) {
			PlayerPrefs.SetInt("ach_2",1);
			PlayerPrefs.SetInt("ach_unlocked_2",1);
			if(GameObject.Find("GoogleMobileAdsObj")){
				GameObject.Find("GoogleMobileAdsObj").SendMessage("unlock_ach",2);
			}
		}
		if (PlayerPrefs.GetInt ("ach_3", 0) == 0 && PlayerPrefs.GetInt ("SelectedLevel",1) >= 100) {
			PlayerPrefs.SetInt("ach_3",1);
			PlayerPrefs.SetInt("ach_unlocked_3",1);
			if(GameObject.Find("GoogleMobileAdsObj")){
				GameObject.Find("GoogleMobileAdsObj").SendMessage("unlock_ach",3);
			}
		}
		if (PlayerPrefs.GetInt ("ach_4", 0) == 0 && PlayerPrefs.GetInt ("SelectedLevel",1) >= 250) {
			PlayerPrefs.SetInt("ach_4",1);
			PlayerPrefs.SetInt("ach_unlocked_4",1);
			if(GameObject.Find("GoogleMobileAdsObj")){
				GameObject.Find("GoogleMobileAdsObj").SendMessage("unlock_ach",4);
			}
		}
		if (PlayerPrefs.GetInt ("ach_5", 0) == 0 && PlayerPrefs.GetInt ("SelectedLevel",1) >= 500) {
			PlayerPrefs.SetInt("ach_5",1);
			PlayerPrefs.SetInt("ach_unlocked_5",1);
			if(GameObject.Find("GoogleMobileAdsObj")){
				GameObject.Find("GoogleMobileAdsObj").SendMessage("unlock_ach",5);
			}
		}
		if (PlayerPrefs.GetInt ("ach_6", 0) == 0 && PlayerPrefs.GetInt ("SelectedLevel",1) >= 750) {
			PlayerPrefs.SetInt("ach_6",1);
			PlayerPrefs.SetInt("ach_unlocked_6",1);
			if(GameObject.Find("GoogleMobileAdsObj")){
				GameObject.Find("GoogleMobileAdsObj").SendMessage("unlock_ach",6);
			}
		}
		if (PlayerPrefs.GetInt ("ach_7", 0) == 0 && PlayerPrefs.GetInt ("SelectedLevel",1) >= 1000) {
			PlayerPrefs.SetInt("ach_7",1);
			PlayerPrefs.SetInt("ach_unlocked_7",1);
			if(GameObject.Find("GoogleMobileAdsObj")){
				GameObject.Find("GoogleMobileAdsObj").SendMessage("unlock_ach",7);
			}
		}
		if (PlayerPrefs.GetInt ("ach_8", 0) == 0 && PlayerPrefs.GetInt ("SelectedLevel",1) >= 1250) {
			PlayerPrefs.SetInt("ach_8",1);
			PlayerPrefs.SetInt("ach_unlocked_8",1);
			if(GameObject.Find("GoogleMobileAdsObj")){
				GameObject.Find("GoogleMobileAdsObj").SendMessage("unlock_ach",8);
			}
		}
		if (PlayerPrefs.GetInt ("ach_9", 0) == 0 && PlayerPrefs.GetInt ("SelectedLevel",1) >= 1500) {
			PlayerPrefs.SetInt("ach_9",1);
			PlayerPrefs.SetInt("ach_unlocked_9",1);
			if(GameObject.Find("GoogleMobileAdsObj")){
				GameObject.Find("GoogleMobileAdsObj").SendMessage("unlock_ach",9);
			}
		}
		if (PlayerPrefs.GetInt ("ach_10", 0) == 0 && PlayerPrefs.GetInt ("SelectedLevel",1) >= 1750) {
			PlayerPrefs.SetInt("ach_10",1);
			PlayerPrefs.SetInt("ach_unlocked_10",1);
			if(GameObject.Find("GoogleMobileAdsObj")){
				GameObject.Find("GoogleMobileAdsObj").SendMessage("unlock_ach",10);
			}
		}
		if (PlayerPrefs.GetInt ("ach_11", 0) == 0 && PlayerPrefs.GetInt ("SelectedLevel",1) >= 2000) {
			PlayerPrefs.SetInt("ach_11",1);
			PlayerPrefs.SetInt("ach_unlocked_11",1);
			if(GameObject.Find("GoogleMobileAdsObj")){
				GameObject.Find("GoogleMobileAdsObj").SendMessage("unlock_ach",11);
			}
		}

	}
	
}
