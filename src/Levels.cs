using UnityEngine;

/// <summary>
/// The level being played, kept in the SelectedLevel setting; setting it loads that level afresh.
/// </summary>
public class Levels 
{
	public int current
	{
		get { return PlayerPrefs.GetInt("SelectedLevel",1); }
		set
		{
			PlayerPrefs.SetInt("SelectedLevel",value);
			Application.LoadLevel("MainPlayScene");
		}
	}
}
