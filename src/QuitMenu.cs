/*
 * Backs the quit panel. Yes exits the app. No returns to the main panel and resets
 * MainMenuController's flags so that its Escape handling matches what is shown. Three buttons open
 * store pages.
 */
using UnityEngine;

public class QuitMenu : MonoBehaviour 
{
	public	GameObject	menu_Quit;
	public	GameObject	menu_Main;


	public void Btn_Yes()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		// Application.Quit does nothing in the editor.
		Application.Quit();	
	}
	
	public void Btn_No()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		// The flags are reset only if a MainMenuController exists, while the panels are toggled
		// either way.
		if(FindObjectOfType<MainMenuController>())
		{
			FindObjectOfType<MainMenuController>().isExitMenu = false;
			FindObjectOfType<MainMenuController>().isMainMenu = true;
		}
		menu_Quit.SetActive(false);
		menu_Main.SetActive(true);
		
	}

	public void Btn_Game1()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dranero.studios.candy.gummy.match2016");
	}
	
	public void Btn_Game2()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dranero.studios.pixel.robot.fight");
	}
	
	public void Btn_Game3()
	{
		GameObject.Find("SoundManager").SendMessage("BtnPress_Sound",SendMessageOptions.DontRequireReceiver);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dranerostudios.gangster.crime.moto.racing");
	}
}
