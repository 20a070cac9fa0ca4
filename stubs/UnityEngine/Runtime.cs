// Stand-in for the Unity engine: time, screen, input, application, logging, saved settings,
// resources and web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Game time: frames' lengths times timeScale, added up.</summary>
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>Real time since the start, whatever timeScale is.</summary>
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static readonly HashSet<string> downKeys = new HashSet<string>();
		internal static readonly HashSet<string> heldKeys = new HashSet<string>();
		internal static readonly HashSet<string> releaseAfterFrame = new HashSet<string>();
		static readonly Touch[] touches = new Touch[0];

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => downKeys.Contains("mouse " + button);
		public static bool GetMouseButton(int button) => heldKeys.Contains("mouse " + button);
		public static bool GetKey(string name) => heldKeys.Contains(name);
		public static bool GetKeyDown(string name) => downKeys.Contains(name);
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
		/// <summary>Fire1 is the left mouse button or the left control key, as in the engine's default input settings.</summary>
		public static bool GetButtonDown(string button) => button == "Fire1" && (GetMouseButtonDown(0) || GetKeyDown("left ctrl"));
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];

		/// <summary>At the end of a frame: presses are no longer new and taps are released.</summary>
		internal static void Clear()
		{
			downKeys.Clear();
			heldKeys.ExceptWith(releaseAfterFrame);
			releaseAfterFrame.Clear();
		}
		internal static void ClearHeld() { heldKeys.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static string persistentDataPath { get; internal set; } =
			Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ??
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin");

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name) => Host.RequestLevel(name);
		public static void Quit() { Debug.Log("Application.Quit"); Host.quitRequested = true; }
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Host.log.WriteLine(message);
		public static void LogError(object message) => Host.log.WriteLine("Error: " + message);
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

	/// <summary>The device's activity indicator: there is no device here, so it is only logged.</summary>
	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle s) { style = s; }
		public static void StartActivityIndicator() => Debug.Log("Handheld activity indicator " + style);
	}

	/// <summary>Ints kept in a file under Application.persistentDataPath, written by Save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, int> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						int tab = line.LastIndexOf('\t');
						if (tab > 0 && int.TryParse(line.Substring(tab + 1), out int v)) values[line.Substring(0, tab)] = v;
					}
				return values;
			}
		}

		internal static void Reload() { values = null; }
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Resources
	{
		static readonly string[] imageFiles = { ".png", ".jpg", ".jpeg" };
		static readonly string[] textFiles = { ".txt", ".bytes" };

		/// <summary>The Sprites or TextAssets made from the files of that folder in the Resources folders,
		/// each named by its file name without extension.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			var found = new List<T>();
			foreach (string root in Host.resourceRoots)
			{
				string folder = Path.Combine(root, path);
				if (!Directory.Exists(folder)) continue;
				foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
				{
					string ext = Path.GetExtension(file).ToLowerInvariant(), name = Path.GetFileNameWithoutExtension(file);
					Object made = null;
					if (imageFiles.Contains(ext) && typeof(T).IsAssignableFrom(typeof(Sprite))) made = new Sprite { name = name };
					else if (textFiles.Contains(ext) && typeof(T).IsAssignableFrom(typeof(TextAsset)))
						made = new TextAsset(System.IO.File.ReadAllText(file)) { name = name };
					if (made is T t) found.Add(t);
				}
			}
			return found.ToArray();
		}
	}

	/// <summary>A real HTTP GET. Proxy settings are the standard ones (http_proxy), read when a request starts.</summary>
	public class WWW
	{
		readonly Task task;
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone => task.IsCompleted;

		public WWW(string url) { task = Get(url); }

		async Task Get(string url)
		{
			try
			{
				using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
				using HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false);
				text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) when (e is HttpRequestException || e is InvalidOperationException || e is TaskCanceledException || e is UriFormatException)
			{
				error = e.Message;
				text = "";
			}
		}

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}
}
