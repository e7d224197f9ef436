// Stand-in for the Unity engine: Time, Input, Screen, Application, Debug, Resources, SystemInfo, WWW and enums
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; private set; }

		internal static void Advance(float dt) {
			deltaTime = dt * timeScale;
			realtimeSinceStartup += dt;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			frameCount++;
		}
		internal static void Reset() {
			deltaTime = time = realtimeSinceStartup = timeSinceLevelLoad = 0;
			timeScale = 1;
			frameCount = 0;
		}
	}

	/// <summary>
	/// Only Began and Ended exist here, and Input gives at most one touch a frame; Unity's
	/// TouchPhase also has Moved, Stationary and Canceled.
	/// </summary>
	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public float deltaTime { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public enum KeyCode {
		Escape = 27, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, JoystickButton0 = 330
	}

	// fed by Engine.Tap / Engine.PressKey
	public static class Input {
		internal static readonly Queue<Vector2> taps = new Queue<Vector2>();
		internal static readonly List<KeyCode> pressed = new List<KeyCode>();
		static Touch[] now = new Touch[0];
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static bool mouseHeld, mouseUp;

		public static int touchCount { get { return now.Length; } }
		public static Touch GetTouch(int index) { return now[index]; }
		public static Vector3 mousePosition { get; private set; }
		/// <summary>
		/// Only button 0 is reported, and only on the press frame of a tap; Unity also reports
		/// buttons 1 and 2 and holds the state for as long as the button is down.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		// a tap: Began (mouse down) on one frame, Ended (mouse up) on the next
		internal static void Advance(float dt) {
			down = new HashSet<KeyCode>(pressed);
			pressed.Clear();
			mouseHeld = mouseUp = false;
			if (now.Length > 0 && now[0].phase == TouchPhase.Began) {
				now = new[] { new Touch { position = now[0].position, deltaTime = dt, phase = TouchPhase.Ended } };
				mouseUp = true;
			} else if (taps.Count > 0) {
				Vector2 p = taps.Dequeue();
				now = new[] { new Touch { position = p, deltaTime = dt, phase = TouchPhase.Began } };
				mousePosition = p;
				mouseHeld = true;
			} else now = new Touch[0];
		}
		internal static void Reset() {
			taps.Clear();
			pressed.Clear();
			down.Clear();
			now = new Touch[0];
			mouseHeld = mouseUp = false;
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen {
		public static int width { get { return Engine.ScreenWidth; } }
		public static int height { get { return Engine.ScreenHeight; } }
	}

	public enum RuntimePlatform {
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public enum DeviceOrientation { LandscapeRight }

	public static class Application {
		internal static string level = "";
		public static RuntimePlatform platform { get { return Engine.Platform; } }
		public static string persistentDataPath { get { Directory.CreateDirectory(Engine.DataPath); return Engine.DataPath; } }
		public static string loadedLevelName { get { return level; } }
		// both take effect at the end of the frame
		public static void LoadLevel(string name) {
			Engine.Print("LoadLevel: " + name);
			Engine.LoadLater(name, false);
		}
		public static void LoadLevelAdditive(string name) {
			Engine.Print("LoadLevelAdditive: " + name);
			Engine.LoadLater(name, true);
		}
		public static void Quit() { Engine.Quit(); }
		/// <summary>
		/// The URL is only printed, where Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("OpenURL: " + url); }
	}

	public static class Debug {
		public static bool isDebugBuild { get { return Engine.DebugBuild; } }
		public static void Log(object message) { Engine.Print("Debug.Log: " + message); }
		public static void LogError(object message) { Engine.Print("Debug.LogError: " + message); }
	}

	public static class Resources {
		// a registered prefab, else a blank Texture2D named by the path (null for a non-texture type)
		public static Object Load(string path) { return Engine.Load(path, typeof(Object)); }
		public static Object Load(string path, Type type) { return Engine.Load(path, type); }
	}

	public static class SystemInfo {
		public static string deviceModel { get { return Engine.DeviceModel; } }
		public static string operatingSystem { get { return Engine.OperatingSystem; } }
	}

	public static class WWW {
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
