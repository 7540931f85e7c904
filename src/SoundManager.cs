/*
 * Survives scene loads and plays one-shot clips on the main camera's audio source when other
 * scripts message it by name. Every clip plays only while the Music setting is 1.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioClip btnClick;
	public AudioClip	gameOverClick;
	public AudioClip	gameCompleteClick;
	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public void BtnPress_Sound()
	{
		if(PlayerPrefs.GetInt("Music") == 1)
		{
			Camera.main.audio.PlayOneShot(btnClick,1.0f);
		}
	}
	
	public void GameOver_Clip()
	{
		if(PlayerPrefs.GetInt("Music") == 1)
		{
			Camera.main.audio.PlayOneShot(gameOverClick,1.0f);
		}
	}
	
	public void GameCompleted_Clip()
	{
		if(PlayerPrefs.GetInt("Music") == 1)
		{
			Camera.main.audio.PlayOneShot(gameCompleteClick,1.0f);
		}
	}
	
	
	void Update()
	{
	}
}
