/*
 * Drives the in-game HUD. It shows the stored level every frame. On pause it flags the
 * Controller's BubbleManager as paused, spawns the Paused_Menu prefab under the UIRoot object and
 * freezes time, and resume reverses all three.
 */
using UnityEngine;

public class GamePlauUIController : MonoBehaviour 
{
	GameObject _menuPause;

	public UILabel _label_currentLevel;

	// Use this for initialization
	void Start () 
	{
		// The stored Sound value becomes the camera's audio volume, so 1 plays at full volume and
		// 0 mutes.
		Camera.main.audio.volume =PlayerPrefs.GetInt("Sound");
	}

	public void BtnPressed_Pause()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		_menuPause =null;
		GameObject.FindGameObjectWithTag ("Controller").GetComponent<BubbleManager> ().gamepaused = true;

		// The prefab is parented to the UIRoot-tagged object, then its local position and scale
		// are reset, which places it in UI space.
		_menuPause = Instantiate (Resources.Load("Paused_Menu"), new Vector3(0,0,0), Quaternion.Euler(0,0,0))as GameObject;
		_menuPause.transform.parent = GameObject.FindGameObjectWithTag ("UIRoot").transform;
		_menuPause.transform.localPosition = new Vector3(0,0,0);
		_menuPause.transform.localScale = new Vector3(1,1,1);
		// A time scale of 0 stops time-based updates until a button sets it back to 1.
		Time.timeScale = 0.0f;
	}

	void Update()
	{
		if(_label_currentLevel !=null)
			_label_currentLevel.text = PlayerPrefs.GetInt("SelectedLevel",1).ToString();
	}

	public void BtnPressed_Resume()
	{
		Time.timeScale = 1f;
		GameObject.FindGameObjectWithTag ("Controller").GetComponent<BubbleManager> ().gamepaused = false;
		// Destroys the last menu spawned by BtnPressed_Pause.
		Destroy (_menuPause);
	}

	public void BtnPressed_Replay()
	{
		Singleton<Levels>.Instance.current = Singleton<Levels>.Instance.current;

		if(GameObject.Find("GoogleMobileAdsObj")){
			GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
			Debug.Log("Ads Obj Found !");
		}
	}

	public void BtnPressed_Home()
	{
	}

	public void BtnPressed_Next()
	{
	}
}
