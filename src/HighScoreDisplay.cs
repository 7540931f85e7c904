/*
 * Fills the five labels from high-score slots 1 to 5, showing 0 for unwritten slots. The array
 * needs at least five entries.
 */
using UnityEngine;

public class HighScoreDisplay : MonoBehaviour 
{
	public UILabel[] score;
	void Start()
	{
		score [0].text = PlayerPrefs.GetInt ("highscorePos1", 0) + "";
		score [1].text = PlayerPrefs.GetInt ("highscorePos2", 0) + "";
		score [2].text = PlayerPrefs.GetInt ("highscorePos3", 0) + "";
		score [3].text = PlayerPrefs.GetInt ("highscorePos4", 0) + "";
		score [4].text = PlayerPrefs.GetInt ("highscorePos5", 0) + "";
	}
}
