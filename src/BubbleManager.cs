using UnityEngine;

/// <summary>
/// Play state of the bubble board, on the object tagged "Controller" in MainPlayScene.
/// </summary>
public class BubbleManager : MonoBehaviour 
{
	public bool gamepaused;
	public bool gameStarts;
	public bool gameCompleted;

	// GameCompleted.BtnPressed_Next has already moved SelectedLevel on to the next level.
	public void CallToLoadNextLevel()
	{
		Singleton<Levels>.Instance.current = PlayerPrefs.GetInt("SelectedLevel",1);
	}
}
