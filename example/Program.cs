// The start: plays the Unity engine's part for the game's scripts. It builds the scenes and
// prefabs as their scene files would, delivers clicks and the Back key, runs frames and prints
// the screen. One command a line from standard input: click NAME, back, wait SECONDS, win, lose.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

// What NGUI's button does for a scene: a click calls the handler the scene wired to it.
public class Clickable : MonoBehaviour { public Action onClick; }

/// <summary>
/// Builds every scene and prefab from code and drives Engine one command at a time. Start must run
/// before Command or Screen. A second Start wipes all objects and begins again.
/// </summary>
public static class Program
{
	/// <summary>
	/// Game seconds per frame. For example, wait 0.5 runs Math.Round(0.5 / 0.02) = 25 frames, and
	/// wait 0.01 rounds to 0 frames.
	/// </summary>
	const float FrameTime = 0.02f;
	/// <summary>
	/// Holds the objects made by Panel, which Screen prints as headings. Start clears it, since
	/// Engine.Reset has destroyed them.
	/// </summary>
	static readonly HashSet<GameObject> panels = new HashSet<GameObject>();

	public static void Main()
	{
		Start();
		Console.Write(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
			Console.Write(Screen());
		}
	}

	public static void Start()
	{
		Engine.Reset();
		panels.Clear();
		// Scene indexes follow the AddScene order, MainMenu 0 and MainPlayScene 1, which is what
		// Application.loadedLevel reports.
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("MainPlayScene", MainPlayScene);
		Engine.AddPrefab("Paused_Menu", PausedMenu);
		Engine.AddPrefab("GameCompleted", GameCompletedScreen);
		Engine.AddPrefab("GameOver", GameOverScreen);
		// These two are made before any scene. A scene load in Engine.Frame destroys every object
		// whose root is not marked kept, and GoogleMobileAdsObj.Awake marks its own.
		var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		sound.btnClick = new AudioClip { name = "btnClick" };
		sound.gameOverClick = new AudioClip { name = "gameOver" };
		sound.gameCompleteClick = new AudioClip { name = "gameComplete" };
		new GameObject("GoogleMobileAdsObj").AddComponent<GoogleMobileAdsObj>();
		// LoadLevel only queues the load. The frame run next performs it and then plays the new
		// scene's first frame, so the menu's Start has run before the first screen prints.
		Application.LoadLevel("MainMenu");
		Run(1, null);
	}

	public static void Command(string line)
	{
		// Splits at the first space only, so a name may hold spaces. An empty line, an unknown
		// word, or a wait whose number float.TryParse rejects all end as Unknown command.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		if (words[0] == "click") Click(arg);
		else if (words[0] == "back") Run(1, () => Engine.Press(KeyCode.Escape));
		else if (words[0] == "wait" && float.TryParse(arg, out seconds)) Run((int)Math.Round(seconds / FrameTime), null);
		else if (words[0] == "win") Open("GameCompleted");
		else if (words[0] == "lose") Open("GameOver");
		else Console.WriteLine("Unknown command: " + line);
	}

	// The active panels and buttons, each label's text and each sprite's name.
	public static string Screen()
	{
		var screen = new StringBuilder("----\n");
		// Active lists only objects active in the hierarchy, in creation order, so a hidden
		// panel's widgets vanish with it.
		foreach (var go in Engine.Active())
		{
			var label = go.GetComponent<UILabel>();
			var sprite = go.GetComponent<UISprite>();
			// A panel prints as a heading even if it has widgets. A stage button prints as, for
			// example, [Btn_Stage2] (level_box): 1, with the brackets marking a Clickable.
			if (panels.Contains(go)) screen.AppendLine("== " + go.name + " ==");
			else if (go.GetComponent<Clickable>() || label || sprite)
				screen.AppendLine((go.GetComponent<Clickable>() ? "[" + go.name + "]" : go.name)
					+ (sprite ? " (" + sprite.spriteName + ")" : "") + (label ? ": " + label.text : ""));
		}
		return screen.ToString();
	}

	static void Run(int frames, Action input)
	{
		for (int i = 0; i < frames; i++)
		{
			// Input goes in only before the first frame, and Frame clears a pressed key at its
			// end, so one Update sees it. A click handler runs right here, outside any frame.
			input?.Invoke();
			input = null;
			// Frame returns true after a scene load, so the new scene's first frame runs inside
			// the same counted frame.
			while (Engine.Frame(FrameTime)) { }
		}
	}

	static void Click(string name)
	{
		// Find sees only active objects and returns the first by creation order, so a button on a
		// hidden panel is reported as not on screen.
		var go = GameObject.Find(name);
		var button = go ? go.GetComponent<Clickable>() : null;
		// A button with a disabled Collider is reported locked and its handler is not run. A
		// button with no Collider is never locked.
		if (!button) Console.WriteLine("No button " + name + " on screen");
		else if (go.collider && !go.collider.enabled) Console.WriteLine(name + " is locked");
		else Run(1, button.onClick);
	}

	// Stands in for the bubble board, which ends a level by opening one of these screens.
	static void Open(string prefab)
	{
		var root = GameObject.FindGameObjectWithTag("UIRoot");
		// Only MainPlayScene tags an object UIRoot, so win and lose work only while a level is
		// loaded.
		if (!root) { Console.WriteLine("No level is being played"); return; }
		// Instantiate runs the screen's Awake and OnEnable before it is parented under the UI
		// root. Its Start and Update wait for the frame Run plays next.
		Run(1, () => (UnityEngine.Object.Instantiate(Resources.Load(prefab), new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)) as GameObject).transform.parent = root.transform);
	}

	static GameObject Obj(string name, GameObject parent)
	{
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Panel(string name, GameObject parent, bool active)
	{
		var go = Obj(name, parent);
		// While Engine.building is set, SetActive defers Awake and OnEnable until the scene or
		// prefab build is done. Otherwise they run at once.
		go.SetActive(active);
		panels.Add(go);
		return go;
	}

	static GameObject Button(string name, GameObject parent, Action onClick)
	{
		var go = Obj(name, parent);
		go.AddComponent<Clickable>().onClick = onClick;
		return go;
	}

	static UILabel Label(string name, GameObject parent) { return Obj(name, parent).AddComponent<UILabel>(); }

	static void AddCamera()
	{
		// Every scene adds its own camera, since a scene load destroys the last one. Camera.main
		// finds it by this tag, and Component.audio reaches its AudioSource.
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
	}

	static void MainMenu()
	{
		AddCamera();
		// The controller's fields are filled in after AddComponent and before its Awake, which
		// waits until the scene build ends.
		var menu = new GameObject("MainMenuController").AddComponent<MainMenuController>();
		menu.refShare = menu.gameObject.AddComponent<Share>();
		var main = menu.menu_MainMenu = Panel("MainMenu", null, true);
		Button("Play", main, menu.BtnPressed_Start);
		Button("Settings", main, menu.BtnPressed_Setting);
		Button("HighScores", main, menu.BtnPressed_HighScore);
		Button("Leaderboard", main, menu.Btn_LeaderBoard);
		Button("Achievements", main, menu.Btn_Achievements);
		Button("RateUs", main, menu.BtnPressed_RateUs);
		Button("MoreGames", main, menu.BtnPressed_MoreGames);
		Button("Share", main, menu.BtnPressed_Share);
		Button("Quit", main, menu.BtnPressed_Qiut);

		var settings = menu.menu_settings = Panel("SettingsPanel", null, false);
		menu._sound = Button("Sound", settings, menu.BtnPressed_Sound).AddComponent<UISprite>();
		menu._music = Button("Music", settings, menu.BtnPressed_Music).AddComponent<UISprite>();
		Button("SettingsBack", settings, menu.SettingsMenu_Quit);

		var highScore = menu.menu_highScore = Panel("HighScorePanel", null, false);
		var display = highScore.AddComponent<HighScoreDisplay>();
		display.score = new UILabel[5];
		for (int i = 0; i < 5; i++) display.score[i] = Label("Score" + (i + 1), highScore);
		Button("HighScoreBack", highScore, menu.HighScore_Quit);

		var levels = menu.menu_levelSelection = Panel("LevelSelectionPanel", null, false);
		var stages = levels.AddComponent<StageSelectionController>();
		// Entry i is wired to Btn_Stage(i + 1), and _levelSprite[i] and _levelNo[i] are that same
		// button's sprite and label, so all three must keep one order.
		Action[] press = { stages.Btn_Level_1, stages.Btn_Level_2, stages.Btn_Level_3, stages.Btn_Level_4,
			stages.Btn_Level_5, stages.Btn_Level_6, stages.Btn_Level_7, stages.Btn_Level_8 };
		stages._levelNo = new UILabel[8];
		stages._levelSprite = new UISprite[8];
		for (int i = 0; i < 8; i++)
		{
			var stage = Button("Btn_Stage" + (i + 1), levels, press[i]);
			stage.AddComponent<StageNumberIndex>();
			stage.AddComponent<Collider>();
			stages._levelSprite[i] = stage.AddComponent<UISprite>();
			stages._levelNo[i] = stage.AddComponent<UILabel>();
		}
		Button("PreviousPage", levels, stages.BtnPressed_Back);
		Button("NextPage", levels, stages.BtnPressed_Next);
		Button("LevelSelectionBack", levels, menu.LevelSelectionBackBtn);

		var quit = menu.menu_Quit = Panel("QuitPanel", null, false);
		var quitMenu = quit.AddComponent<QuitMenu>();
		quitMenu.menu_Quit = quit;
		quitMenu.menu_Main = main;
		Button("Yes", quit, quitMenu.Btn_Yes);
		Button("No", quit, quitMenu.Btn_No);
		Button("Game1", quit, quitMenu.Btn_Game1);
		Button("Game2", quit, quitMenu.Btn_Game2);
		Button("Game3", quit, quitMenu.Btn_Game3);
	}

	static void MainPlayScene()
	{
		AddCamera();
		new GameObject("Controller") { tag = "Controller" }.AddComponent<BubbleManager>();
		// The UI Root has no Clickable, label or sprite, so Screen skips it. Open finds it by its
		// tag to parent the end screens.
		var hud = Panel("HUD", new GameObject("UI Root") { tag = "UIRoot" }, true).AddComponent<GamePlauUIController>();
		hud._label_currentLevel = Label("Level", hud.gameObject);
		Button("Pause", hud.gameObject, hud.BtnPressed_Pause);
		Button("Replay", hud.gameObject, hud.BtnPressed_Replay);
	}

	static GameObject PausedMenu()
	{
		// Resources.Load marks the returned root inactive and Instantiate activates it again, so
		// the true given to Panel here is overridden.
		var menu = Panel("Paused_Menu", null, true).AddComponent<PauseMenuController>();
		Button("Resume", menu.gameObject, menu.BtnPressed_Resume);
		Button("PauseReplay", menu.gameObject, menu.BtnPressed_Replay);
		Button("PauseHome", menu.gameObject, menu.BtnPressed_Home);
		return menu.gameObject;
	}

	static GameObject GameCompletedScreen()
	{
		var screen = Panel("GameCompleted", null, true).AddComponent<GameCompleted>();
		screen._label_level = Label("CompletedLevel", screen.gameObject);
		screen._label_score = Label("Score", screen.gameObject);
		Button("NextLevel", screen.gameObject, screen.BtnPressed_Next);
		Button("CompletedReplay", screen.gameObject, screen.BtnPressed_Replay);
		Button("CompletedHome", screen.gameObject, screen.BtnPressed_Home);
		return screen.gameObject;
	}

	static GameObject GameOverScreen()
	{
		var screen = Panel("GameOver", null, true).AddComponent<GameOverMenu>();
		screen.lblScore = Label("GameOverScore", screen.gameObject);
		screen.lblHighScore = Label("BestScore", screen.gameObject);
		Button("GameOverReplay", screen.gameObject, screen.BtnPressed_Replay);
		Button("GameOverHome", screen.gameObject, screen.BtnPressed_Home);
		return screen.gameObject;
	}
}
