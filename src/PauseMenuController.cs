/*
 * Handles the pause menu's buttons. Resume restores time at once but clears BubbleManager's paused
 * flag half a second later, then destroys the menu. Replay and Home restore time, load a scene and
 * request an interstitial.
 */
using UnityEngine;

public class PauseMenuController : MonoBehaviour 
{
	public void BtnPressed_Resume()
	{
		Time.timeScale = 1f;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);

		// Cancelling first keeps repeated presses from queuing more than one Unpause.
		CancelInvoke("Unpause");
		Invoke("Unpause",0.5f);

		// Destroying at 0.55 s, after the 0.5 s invoke, lets Unpause run before this object goes
		// away.
		Destroy(this.gameObject, 0.55f);
	}
	void Unpause()
	{
		CancelInvoke("Unpause");
		GameObject.FindGameObjectWithTag("Controller").GetComponent<BubbleManager>().gamepaused = false;
	}
	
	public void BtnPressed_Replay()
	{

		Time.timeScale = 1f;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		Application.LoadLevel (Application.loadedLevel);
		if(GameObject.Find("GoogleMobileAdsObj")){
			GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
			Debug.Log("Ads Obj Found !");
		}
	}
	
	public void BtnPressed_Home()
	{
		Time.timeScale = 1f;
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		Application.LoadLevel ("MainMenu");
		if(GameObject.Find("GoogleMobileAdsObj")){
			GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
			Debug.Log("Ads Obj Found !");
		}
	}
}
