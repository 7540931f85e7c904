/*
 * Shows the stage-selection grid eight stages at a time and starts play on the chosen stage.
 * OnEnable reads the stored unlocked count, works out its page and fills the grid. Next and Back
 * move the page by shifting totalUnlockedLevel and the static page index together, then redraw.
 * Each level handler reads the stage number stamped on its button, saves it as SelectedLevel and
 * loads the play scene.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds;
using System.Security.Cryptography;
using RestSharp;


public class StageSelectionController : MonoBehaviour {
	
	/// <summary>
	/// Parallel arrays indexed by grid slot; SetLevelsUI writes slots 0 to 7 of each, so both need
	/// at least eight elements.
	/// </summary>
	public UILabel[] _levelNo;
	public UISprite[] _levelSprite;
	
	/// <summary>
	/// Starts as the stored unlocked count, but Next and Back shift it by eight, so afterwards it
	/// acts as a page cursor while the real count stays in PlayerPrefs.
	/// </summary>
	int totalUnlockedLevel;
	/// <summary>
	/// Current page number, static so every instance shares it; it moves in step with
	/// totalUnlockedLevel/8.
	/// </summary>
	public static int indexCount = 0;
	int counter;
	

	void OnEnable()
	{
		// Seeds the stored count with 1 on a first run, which leaves slots 0 and 1 of the first
		// page open.
		if(!PlayerPrefs.HasKey("TotalUnlockedStages")) {
			PlayerPrefs.SetInt ("TotalUnlockedStages", 1);
		}
		totalUnlockedLevel = PlayerPrefs.GetInt("TotalUnlockedStages", 1);
		// Integer division gives the page holding the highest unlocked stage, so a count of 10
		// gives page 1, which holds stages 8 to 15.
		indexCount = (totalUnlockedLevel/8);

		Debug.Log(indexCount);
		SetLevelsUI();
	}
	
	void SetLevelsUI()
	{
		counter = 0;
		int tempIndex = totalUnlockedLevel/8;
			
		for(int i=(tempIndex*8);i<((tempIndex*8)+8);i++)
		{
			// A slot locks when its stage number exceeds the stored count rather than the cursor;
			// with 10 stored, page 1 keeps slots 0 to 2 (stages 8 to 10) open and locks 3 to 7.
			if((indexCount*8 + counter)>PlayerPrefs.GetInt("TotalUnlockedStages", 1)) {
				_levelNo[counter].text = i.ToString();
				Debug.Log("indexCount : "+(indexCount+i));
				_levelSprite[counter].spriteName = "level_locked";
				// With its collider off, a locked button takes no clicks, and its stamped stage
				// number is left unchanged.
				_levelSprite[counter].gameObject.collider.enabled = false;
			}
			else {
				_levelNo[counter].text = i.ToString();
				
			
				_levelSprite[counter].spriteName = "level_box";
			
				_levelSprite[counter].gameObject.collider.enabled = true;
				// Stamps the absolute stage number on the button so the matching Btn_Level handler
				// can read it back.
				if(_levelSprite[counter].gameObject.GetComponent<StageNumberIndex>())
					_levelSprite[counter].gameObject.GetComponent<StageNumberIndex>()._stageNumber = (indexCount*8 + counter);
			}
			counter++;
		}
	}	
	
	public void BtnPressed_Next()
	{
		GameObject.Find("SoundManager").SendMessage ("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		// Paging forward stops once the cursor passes 5256.
		if (totalUnlockedLevel > 5256)
						return;
		indexCount++;
		Debug.Log("IndexCount :"+indexCount);
		totalUnlockedLevel = totalUnlockedLevel + 8;
		// Calls the redraw by method name after 0.12 seconds instead of redrawing at once.
		Invoke("SetLevelsUI", 0.12f);
	}
	
	public void BtnPressed_Back()
	{
		GameObject.Find("SoundManager").SendMessage ("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		
		// Below eight the cursor is already on page 0, so there is no earlier page.
		if (totalUnlockedLevel < 8)
						return;
		indexCount--;
		Debug.Log("IndexCount :"+indexCount);
		totalUnlockedLevel = totalUnlockedLevel - 8;
		Invoke("SetLevelsUI", 0.12f);
	}
	
	#region Levels_Button_Methods

	public void Btn_Level_1 ()
	{
		GameObject.Find("SoundManager").SendMessage ("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		int selectedLevel = 0;
		// Falls back to stage 0 when the button has no StageNumberIndex; the seven handlers below
		// repeat this with their own button names.
		if(GameObject.Find("Btn_Stage1").GetComponent<StageNumberIndex>() != null)
			selectedLevel = GameObject.Find("Btn_Stage1").GetComponent<StageNumberIndex>()._stageNumber;
		PlayerPrefs.SetInt("SelectedLevel", selectedLevel);
		Application.LoadLevel("MainPlayScene");
	}

	public void Btn_Level_2 ()
	{
		GameObject.Find("SoundManager").SendMessage ("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		int selectedLevel = 0;
		if(GameObject.Find("Btn_Stage2").GetComponent<StageNumberIndex>() != null)
			selectedLevel = GameObject.Find("Btn_Stage2").GetComponent<StageNumberIndex>()._stageNumber;
		PlayerPrefs.SetInt("SelectedLevel", selectedLevel);
		Application.LoadLevel("MainPlayScene");
	}

	public void Btn_Level_3 ()
	{
		GameObject.Find("SoundManager").SendMessage ("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		int selectedLevel = 0;
		if(GameObject.Find("Btn_Stage3").GetComponent<StageNumberIndex>() != null)
			selectedLevel = GameObject.Find("Btn_Stage3").GetComponent<StageNumberIndex>()._stageNumber;
		PlayerPrefs.SetInt("SelectedLevel", selectedLevel);
		Application.LoadLevel("MainPlayScene");
	}

	public void Btn_Level_4 ()
	{
		GameObject.Find("SoundManager").SendMessage ("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		int selectedLevel = 0;
		if(GameObject.Find("Btn_Stage4").GetComponent<StageNumberIndex>() != null)
			selectedLevel = GameObject.Find("Btn_Stage4").GetComponent<StageNumberIndex>()._stageNumber;
		PlayerPrefs.SetInt("SelectedLevel", selectedLevel);
		Application.LoadLevel("MainPlayScene");
	}

	public void Btn_Level_5 ()
	{
		GameObject.Find("SoundManager").SendMessage ("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		int selectedLevel = 0;
		if(GameObject.Find("Btn_Stage5").GetComponent<StageNumberIndex>() != null)
			selectedLevel = GameObject.Find("Btn_Stage5").GetComponent<StageNumberIndex>()._stageNumber;
		PlayerPrefs.SetInt("SelectedLevel", selectedLevel);
		Application.LoadLevel("MainPlayScene");
	}

	public void Btn_Level_6 ()
	{
		GameObject.Find("SoundManager").SendMessage ("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		int selectedLevel = 0;
		if(GameObject.Find("Btn_Stage6").GetComponent<StageNumberIndex>() != null)
			selectedLevel = GameObject.Find("Btn_Stage6").GetComponent<StageNumberIndex>()._stageNumber;
		PlayerPrefs.SetInt("SelectedLevel", selectedLevel);
		Application.LoadLevel("MainPlayScene");
	}

	public void Btn_Level_7 ()
	{
		GameObject.Find("SoundManager").SendMessage ("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		int selectedLevel = 0;
		if(GameObject.Find("Btn_Stage7").GetComponent<StageNumberIndex>() != null)
			selectedLevel = GameObject.Find("Btn_Stage7").GetComponent<StageNumberIndex>()._stageNumber;
		PlayerPrefs.SetInt("SelectedLevel", selectedLevel);
		Application.LoadLevel("MainPlayScene");
	}

	public void Btn_Level_8 ()
	{
		GameObject.Find("SoundManager").SendMessage ("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		int selectedLevel = 0;
		if(GameObject.Find("Btn_Stage8").GetComponent<StageNumberIndex>() != null)
			selectedLevel = GameObject.Find("Btn_Stage8").GetComponent<StageNumberIndex>()._stageNumber;
		PlayerPrefs.SetInt("SelectedLevel", selectedLevel);
		Application.LoadLevel("MainPlayScene");
	}


	#endregion

}
