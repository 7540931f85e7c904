using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example from a first run: commands as a player types them, the screen and what was printed.
public abstract class Player
{
	protected readonly StringWriter printed = new StringWriter();

	protected Player()
	{
		Console.SetOut(printed);
		PlayerPrefs.DeleteAll();
		Program.Start();
	}

	protected static string Do(params string[] commands)
	{
		foreach (var command in commands) Program.Command(command);
		return Program.Screen();
	}

	// The game started again over the settings it has stored.
	protected static void Restart(params (string key, int value)[] prefs)
	{
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Program.Start();
	}

	protected static int Number(string label) { return int.Parse(GameObject.Find(label).GetComponent<UILabel>().text); }
	protected static BubbleManager Board() { return GameObject.FindGameObjectWithTag("Controller").GetComponent<BubbleManager>(); }
}
