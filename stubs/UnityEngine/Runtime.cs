// Engine stand-in: Time, Input, Screen, Application, Debug, PlayerPrefs (kept in a file), Resources (blank
// placeholders unless the host registered an asset), SystemInfo and their enums, with Unity's meaning.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static partial class Time
	{
		static float timeValue, realTime;
		internal static float timeSinceLevelLoadStart;
		internal static bool inFixedStep;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; private set; }
		public static float time => timeValue;
		public static float deltaTime => inFixedStep ? fixedDeltaTime * timeScale : EngineHost.FrameTime * timeScale;
		/// <summary>
		/// Advances by EngineHost.FrameTime at each BeginFrame rather than by the wall clock as in
		/// Unity, so every frame counts as exactly that long.
		/// </summary>
		public static float realtimeSinceStartup => realTime;
		public static float timeSinceLevelLoad => timeValue - timeSinceLevelLoadStart;
		internal static void BeginFrame() { frameCount++; realTime += EngineHost.FrameTime; timeValue += EngineHost.FrameTime * timeScale; }
		internal static void ResetClock() { timeValue = realTime = timeSinceLevelLoadStart = 0; frameCount = 0; timeScale = 1; fixedDeltaTime = 0.02f; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public partial struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}
	public partial struct AccelerationEvent
	{
		public Vector3 acceleration { get; set; }
	}

	public static partial class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), releaseNext = new HashSet<KeyCode>();
		static readonly bool[] mouse = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
		static readonly List<Touch> touchList = new List<Touch>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static float lastTapTime = -10; static Vector2 lastTapPos; static int lastTapCount;
		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; private set; } = new Vector3(0, 0, -1);
		public static int touchCount => touchList.Count;
		public static Touch GetTouch(int i) => touchList[i];
		/// <summary>
		/// Always one event with the current acceleration; Unity counts the events measured since
		/// the last frame.
		/// </summary>
		public static int accelerationEventCount => 1;
		public static AccelerationEvent GetAccelerationEvent(int i) => new AccelerationEvent { acceleration = acceleration };
		public static bool GetMouseButton(int b) => mouse[b];
		public static bool GetMouseButtonDown(int b) => mouseDown[b];
		public static bool GetMouseButtonUp(int b) => mouseUp[b];
		public static bool GetKey(KeyCode k) => held.Contains(k);
		/// <summary>
		/// Host-set axes come back exactly as set and the arrows give -1, 0 or 1 at once, with none
		/// of Unity's smoothing; a name set up nowhere gives 0 here, where Unity throws.
		/// </summary>
		public static float GetAxis(string name)
		{
			if (axes.TryGetValue(name, out float v)) return v;
			if (name == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
			if (name == "Vertical") return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
			return 0;
		}
		public static float GetAxisRaw(string name) => Mathf.Round(GetAxis(name));

		public static KeyCode KeyCodeOf(string name)
		{
			name = name.ToLowerInvariant();
			switch (name)
			{
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "enter": return KeyCode.Return;
			}
			if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
			foreach (KeyCode k in Enum.GetValues(typeof(KeyCode))) if (k.ToString().ToLowerInvariant() == name) return k;
			return KeyCode.None;
		}

		// Host side: what a device would report this frame.
		public static void HostMouse(Vector2 guiPosition, bool? button)
		{
			Vector2 before = new Vector2(mousePosition.x, Screen.height - mousePosition.y);
			mousePosition = new Vector3(guiPosition.x, Screen.height - guiPosition.y, 0);
			if (button == true && !mouse[0]) { mouse[0] = mouseDown[0] = true; GUI.Queue(EventType.MouseDown, guiPosition, Vector2.zero); }
			else if (button == false && mouse[0]) { mouse[0] = false; mouseUp[0] = true; GUI.Queue(EventType.MouseUp, guiPosition, Vector2.zero); }
			else if (mouse[0]) GUI.Queue(EventType.MouseDrag, guiPosition, guiPosition - before);
		}
		public static void HostKey(KeyCode k, char character)
		{
			held.Add(k); down.Add(k); releaseNext.Add(k);
			GUI.Queue(EventType.KeyDown, Vector2.zero, Vector2.zero, k, character);
		}
		public static void HostAxis(string name, float value) => axes[name] = value;
		public static void HostAcceleration(Vector3 a) => acceleration = a;
		// A touch in GUI coordinates (y down); touch position is reported in screen coordinates (y up), as Unity does.
		public static void HostTouch(TouchPhase phase, int id, Vector2 guiPosition)
		{
			var p = new Vector2(guiPosition.x, Screen.height - guiPosition.y);
			int i = touchList.FindIndex(t => t.fingerId == id);
			Touch t0 = i >= 0 ? touchList[i] : new Touch { fingerId = id, position = p };
			var t = new Touch { fingerId = id, phase = phase, position = p, deltaPosition = i >= 0 ? p - t0.position : Vector2.zero, deltaTime = EngineHost.FrameTime, tapCount = t0.tapCount };
			if (phase == TouchPhase.Began)
			{
				t.tapCount = Time.realtimeSinceStartup - lastTapTime < 0.3f && (p - lastTapPos).magnitude < 20 ? lastTapCount + 1 : 1;
				lastTapCount = t.tapCount;
			}
			if (phase == TouchPhase.Ended) { lastTapTime = Time.realtimeSinceStartup; lastTapPos = p; }
			if (i >= 0) touchList[i] = t; else touchList.Add(t);
			if (id == touchList[0].fingerId)
				HostMouse(guiPosition, phase == TouchPhase.Began ? true : phase == TouchPhase.Ended ? false : (bool?)null);
		}

		internal static void BeginFrame()
		{
			foreach (KeyCode k in releaseNext.Except(down).ToArray())
			{
				held.Remove(k); releaseNext.Remove(k);
				GUI.Queue(EventType.KeyUp, Vector2.zero, Vector2.zero, k, '\0');
			}
		}
		internal static void EndFrame()
		{
			down.Clear();
			Array.Clear(mouseDown, 0, 3); Array.Clear(mouseUp, 0, 3);
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touchList.Count; i++) { Touch t = touchList[i]; t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touchList[i] = t; }
		}
		internal static void ResetState()
		{
			held.Clear(); down.Clear(); releaseNext.Clear(); touchList.Clear(); axes.Clear();
			Array.Clear(mouse, 0, 3); Array.Clear(mouseDown, 0, 3); Array.Clear(mouseUp, 0, 3);
			mousePosition = Vector3.zero; acceleration = new Vector3(0, 0, -1); lastTapTime = -10;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Alpha0 = 48,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}

	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown, LandscapeLeft, LandscapeRight, Landscape = LandscapeLeft }
	public static partial class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static partial class Screen
	{
		/// <summary>
		/// Plain settable fields starting at 480 by 320, where Unity's are read-only and report the
		/// real window.
		/// </summary>
		public static int width = 480, height = 320;
		public static float dpi = 0;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
	}

	public enum RuntimePlatform
	{
		OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WP8Player = 20, BB10Player = 22
	}

	public static partial class Application
	{
		public static bool isPlaying = true, isEditor = false, isWebPlayer = false;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) => EngineHost.LoadLevel(name);
		/// <summary>
		/// Only logs and raises EngineHost.quitRequested; Unity closes the player.
		/// </summary>
		public static void Quit() { EngineHost.log("Application.Quit"); EngineHost.quitRequested = true; }
		/// <summary>
		/// Only logs the address, which Unity would open.
		/// </summary>
		public static void OpenURL(string url) => EngineHost.log("Application.OpenURL " + url);
	}

	public static partial class Debug
	{
		public static void Log(object m) => EngineHost.log(m?.ToString() ?? "Null");
		public static void LogWarning(object m) => EngineHost.log("Warning: " + m);
		public static void LogError(object m) => EngineHost.log("Error: " + m);
		public static void LogException(Exception e) => EngineHost.log("Exception: " + e);
	}

	// Kept in PLAYERPREFS_DIR (default .prefs under the working folder), one file, written at each change.
	public static partial class PlayerPrefs
	{
		static Dictionary<string, object> values;
		internal static string Folder => Environment.GetEnvironmentVariable("PLAYERPREFS_DIR") is string d && d != "" ? d : Path.Combine(Directory.GetCurrentDirectory(), ".prefs");
		static string FilePath => Path.Combine(Folder, "playerprefs.txt");
		static Dictionary<string, object> Values => values ?? (values = ReadFile());
		internal static void Reload() { values = null; }

		static Dictionary<string, object> ReadFile()
		{
			var d = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return d;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				d[p[1]] = p[0] == "i" ? int.Parse(p[2]) : (object)p[2];
			}
			return d;
		}
		public static void Save()
		{
			Directory.CreateDirectory(Folder);
			File.WriteAllLines(FilePath, Values.Select(p => (p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" +
				p.Value));
		}
		/// <summary>
		/// Every set rewrites the whole file, whereas Unity writes to disk only on Save or on
		/// quitting.
		/// </summary>
		static void Set(string key, object v) { Values[key] = v; Save(); }
		public static void SetInt(string key, int v) => Set(key, v);
		public static void SetString(string key, string v) => Set(key, v ?? "");
		public static int GetInt(string key, int def = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : def;
		public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static bool HasKey(string key) => Values.ContainsKey(key);
	}

	public static partial class Resources
	{
		// Assets a host registered by path; any other path gives a blank placeholder of the asked type.
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) => assets.TryGetValue(path, out Object o) ? o : Load(path, typeof(Texture2D));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		/// <summary>
		/// A path not registered, or whose asset is of another type, gives a new blank object named
		/// after its file name, where Unity returns null; the untyped Load makes that object a
		/// Texture2D.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			if (assets.TryGetValue(path, out Object o) && type.IsInstanceOfType(o)) return o;
			var a = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : (Object)Activator.CreateInstance(type, true);
			a.name = System.IO.Path.GetFileName(path);
			return a;
		}
		/// <summary>
		/// Unloads nothing.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
	}
	public partial class AsyncOperation : YieldInstruction { }

	public static partial class SystemInfo
	{
		/// <summary>
		/// Fixed, not the machine's memory as in Unity.
		/// </summary>
		public static int systemMemorySize => 2048;
	}
}
