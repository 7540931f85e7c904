using UnityEngine;

/// <summary>
/// Game-over screen; only the top high-score slot is checked here, and a new best moves the table
/// down one place.
/// </summary>
public class GameOverMenu : MonoBehaviour 
{
	private	int	 score;
	public UILabel lblScore;
	private	int	 highScore;
	public UILabel lblHighScore;
	// Use this for initialization
	void Start () 
	{

		// Uses the same derived formula as the win screen, (level + 2) * 80..99, so losing at a
		// level still produces a score.
		score    = ((PlayerPrefs.GetInt("SelectedLevel",1)+2)  * Random.Range(80, 100));

		highScore=PlayerPrefs.GetInt("highscorePos1",0);
		// Shifts slots 1..4 down one place before writing slot 1, so the old best stays in the
		// table and only slot 5 drops off.
		if(highScore < score)
		{
			for (int i = 5; i > 1; i--)
				PlayerPrefs.SetInt("highscorePos"+i,PlayerPrefs.GetInt("highscorePos"+(i-1)));
			highScore = score;
			PlayerPrefs.SetInt("highscorePos1",highScore);
		}
		lblScore.text = score+"";
		lblHighScore.text = highScore+"";

		GameObject.Find("SoundManager").SendMessage("GameOver_Clip",SendMessageOptions.DontRequireReceiver);

	}
	
	public void BtnPressed_Replay()
	{
		Time.timeScale = 1f;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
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

	// Update is called once per frame
	void Update () 
	{
	}
}
