using System;
using UnityEngine;

/// <summary>
/// Shares a short message carrying the game's store link through a mailto: link.
/// </summary>
public class Share : MonoBehaviour 
{
	const string storeLink = "https://play.google.com/store/apps/details?id=com.dranero.crazy.bubble.shooting";

	public void CallToShareMethod()
	{
		string message = "Pop bubbles with me! Get the game here: " + storeLink;
		Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString("A bubble shooter for you") + "&body=" + Uri.EscapeDataString(message));
	}
}
