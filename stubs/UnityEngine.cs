// Stand-in for the Unity engine (the host, not rebuilt): only the members that the game's scripts
// call, plus Engine, through which the host (example/) registers scenes and prefabs and runs frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False when null or destroyed, as Unity's `if(obj)` reads.
		public static implicit operator bool(Object obj) { return (object)obj != null && !obj.destroyed; }
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.doomed.Add((obj, Engine.time + t)); }
		/// <summary>
		/// Takes only a GameObject: a Component fails the cast here, whereas Unity accepts one and
		/// keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }
		public static T FindObjectOfType<T>() where T : Object { return Engine.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault(); }

		// Resources.Load builds each prefab afresh, so that build itself becomes the new copy in the scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity returns a clone, but this returns the original object itself, so a second
			// Instantiate of one object moves that same instance. The rotation is ignored.
			var go = (GameObject)original;
			go.transform.localPosition = position;
			go.activeSelf = true;
			Engine.Refresh();
			return go;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool activeSelf = true, kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }

		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; Engine.Refresh(); }

		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// A tag no object uses gives null here, whereas Unity throws for a tag not defined in its
		/// tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var c in components.ToList())
				received |= Engine.Call(c, methodName, value == null ? new object[0] : new[] { value });
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		internal bool IsUnder(GameObject root)
		{
			for (var t = transform; t != null; t = t.parent)
				if (t.gameObject == root) return true;
			return false;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class Collider : Behaviour { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, onEnabled, started;
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time + time)); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName); }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); } }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public void PlayOneShot(AudioClip clip, float volumeScale) { Console.WriteLine("Sound: " + clip.name + " at volume " + volume * volumeScale); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Ignores its angles and returns the default struct, where Unity builds the rotation.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion(); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum KeyCode { Escape }

	// Int settings kept in a plain text file in the working folder, so progress outlives a restart.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				return prefs ??= File.Exists(FileName)
					? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
					: new Dictionary<string, int>();
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out var value) ? value : defaultValue; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		/// <summary>
		/// Writes the whole file on every SetInt and DeleteAll, where Unity writes to disk on
		/// PlayerPrefs.Save or on quit.
		/// </summary>
		public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		static void Save() { File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time { public static float timeScale = 1f; }
	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public static class Input
	{
		internal static KeyCode? pressed;
		public static bool GetKeyDown(KeyCode key) { return pressed == key; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			if (!Engine.prefabs.TryGetValue(path, out var build)) return null;
			Engine.building = true;
			var prefab = build();
			Engine.building = false;
			prefab.activeSelf = false;
			return prefab;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// An unregistered name gives index -1, which leaves no load pending and prints nothing,
		/// where Unity logs an error.
		/// </summary>
		public static void LoadLevel(string name) { LoadLevel(Engine.sceneNames.IndexOf(name)); }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void Quit() { Console.WriteLine("Application quit"); Engine.quit = true; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	// The host's side: what the engine does between the scripts' calls.
	public static class Engine
	{
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<string> sceneNames = new List<string>();
		static readonly List<Action> scenes = new List<Action>();
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		internal static readonly List<(MonoBehaviour behaviour, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		internal static double time;
		internal static int pendingLevel = -1;
		internal static bool building;

		public static void Reset()
		{
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); sceneNames.Clear(); scenes.Clear(); prefabs.Clear(); invokes.Clear(); doomed.Clear();
			quit = false; time = 0; pendingLevel = -1; Time.timeScale = 1f;
		}

		public static void AddScene(string name, Action build) { sceneNames.Add(name); scenes.Add(build); }
		public static void AddPrefab(string name, Func<GameObject> build) { prefabs[name] = build; }
		public static void Press(KeyCode key) { Input.pressed = key; }
		public static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }

		// One frame: Awake/OnEnable, Start, Update, then Invokes and Destroys due by game time, then a
		// requested scene load. True when a scene was loaded, whose first frame is still to run.
		public static bool Frame(float deltaTime)
		{
			Refresh();
			var live = Behaviours();
			foreach (var b in live)
				if (b && b.gameObject.activeInHierarchy && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (var b in live)
				if (b && b.gameObject.activeInHierarchy && b.started) Call(b, "Update");
			time += deltaTime * Time.timeScale;
			foreach (var i in invokes.Where(i => i.at <= time + 1e-4).OrderBy(i => i.at).ToList())
				if (invokes.Remove(i) && i.behaviour) Call(i.behaviour, i.method);
			foreach (var d in doomed.Where(d => d.at <= time + 1e-4).ToList()) { doomed.Remove(d); DestroyNow(d.obj); }
			Input.pressed = null;
			if (pendingLevel < 0) return false;
			foreach (var g in objects.Where(g => !Root(g).kept).ToList()) DestroyNow(g);
			Application.loadedLevel = pendingLevel;
			pendingLevel = -1;
			building = true;
			scenes[Application.loadedLevel]();
			building = false;
			Refresh();
			return true;
		}

		internal static void Refresh()
		{
			if (building) return;
			foreach (var b in Behaviours())
			{
				bool active = b && b.gameObject.activeInHierarchy;
				if (active && !b.awake) { b.awake = true; Call(b, "Awake"); }
				if (active && !b.onEnabled) { b.onEnabled = true; Call(b, "OnEnable"); }
				if (!active) b.onEnabled = false;
			}
		}

		internal static bool Call(Component c, string method, params object[] args)
		{
			var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			m?.Invoke(c, args);
			return m != null;
		}

		static List<MonoBehaviour> Behaviours() { return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		static GameObject Root(GameObject g)
		{
			var t = g.transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		static void DestroyNow(Object obj)
		{
			obj.destroyed = true;
			foreach (var g in objects.Where(g => obj is GameObject root && g.IsUnder(root)).ToList())
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
			}
		}
	}
}
