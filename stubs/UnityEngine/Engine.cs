// Stand-in for the Unity engine: the host API (settings, frame loop, scenes, prefabs, input) and the lifecycle
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		// settings (environment variables, read at start and by Reset)
		public static RuntimePlatform Platform;
		public static int ScreenWidth, ScreenHeight;
		public static string DeviceModel, OperatingSystem, DataPath;
		public static bool DebugBuild;
		public static TextWriter Out = Console.Out;
		public static readonly List<string> Printed = new List<string>();
		public static bool HasQuit;

		internal static readonly List<GameObject> objects = new List<GameObject>();   // creation order
		internal static readonly List<Component> components = new List<Component>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static readonly List<(MonoBehaviour, IEnumerator)> routines = new List<(MonoBehaviour, IEnumerator)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<Action> later = new List<Action>();
		static string loadName;
		static bool loadAdditive;
		static int building;

		static Engine() { Reset(); }

		public static void Print(string line) {
			Out.WriteLine(line);
			Printed.Add(line);
		}
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = new GameObject(path, build); }
		public static void Tap(Vector2 screenPoint) { Input.taps.Enqueue(screenPoint); }
		public static void PressKey(KeyCode key) { Input.pressed.Add(key); }
		public static void Later(Action action) { later.Add(action); }

		public static void Frame(float deltaTime = 1 / 60f) {
			Time.Advance(deltaTime);
			Input.Advance(deltaTime);
			List<Action> now = later;
			later = new List<Action>();
			foreach (Action a in now) Guard(a);
			Wake();
			MonoBehaviour[] all = components.OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour m in all)
				if (m.on && !m.started && !m.destroyed) { m.started = true; Send(m, "Start"); }
			foreach (MonoBehaviour m in all)
				if (m.on && m.started && !m.destroyed) Send(m, "Update");
			foreach (var r in routines.ToArray()) {
				bool more = false;
				// Each routine moves one step per frame, and what it yields is not looked at. So a
				// WaitForSeconds waits one frame here, while Unity holds the routine until the
				// time has passed.
				if (r.Item1 != null) Guard(() => more = r.Item2.MoveNext());
				if (!more) routines.Remove(r);
			}
			// end of frame
			Object[] dead = doomed.ToArray();
			doomed.Clear();
			foreach (Object o in dead) DestroyNow(o);
			if (loadName != null) {
				string name = loadName;
				loadName = null;
				Load(name, loadAdditive);
			}
		}

		public static void Run(float seconds) {
			for (float t = 0; t < seconds - 1e-4f; t += 1 / 60f) Frame();
		}

		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			components.Clear();
			scenes.Clear();
			prefabs.Clear();
			doomed.Clear();
			pending.Clear();
			routines.Clear();
			later.Clear();
			loadName = null;
			building = 0;
			Input.Reset();
			Time.Reset();
			Application.level = "";
			Printed.Clear();
			HasQuit = false;
			Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), Env("UNITY_PLATFORM", "IPhonePlayer"), true);
			ScreenWidth = int.Parse(Env("UNITY_SCREEN_WIDTH", "960"));
			ScreenHeight = int.Parse(Env("UNITY_SCREEN_HEIGHT", "640"));
			DeviceModel = Env("UNITY_DEVICE_MODEL", "iPhone5,1");
			OperatingSystem = Env("UNITY_OS", "iPhone OS 7.0");
			DataPath = Env("UNITY_DATA_PATH", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn"));
			DebugBuild = Env("UNITY_DEBUG_BUILD", "1") != "0";
		}

		static string Env(string name, string fallback) {
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v;
		}

		// ---- engine internals ----

		internal static void LoadLater(string name, bool additive) { loadName = name; loadAdditive = additive; }

		static void Load(string name, bool additive) {
			if (!additive) {
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed && go.transform.parent == null && !go.kept) DestroyNow(go);
				Time.timeSinceLevelLoad = 0;
				Application.level = name;
			}
			if (scenes.TryGetValue(name, out Action build)) Build(build);
			else Print("LoadLevel: no scene \"" + name + "\"");
		}

		// runs a scene or prefab builder; Awake/OnEnable wait until it returns
		static void Build(Action build) {
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0) Wake();
		}

		static void Wake() {
			while (pending.Count > 0) {
				MonoBehaviour m = pending[0];
				pending.RemoveAt(0);
				Refresh(m);
			}
		}

		internal static Object Instantiate(Object original) {
			Func<GameObject> build = (original as GameObject)?.prefab;
			// Unity clones any object or component given; here only a registered prefab template
			// can be built, and anything else throws.
			if (build == null) throw new NotSupportedException("Instantiate: only a registered prefab can be instantiated");
			GameObject root = null;
			Build(() => root = build());
			return root;
		}

		internal static Object Load(string path, Type type) {
			if (prefabs.TryGetValue(path, out GameObject prefab) && type.IsInstanceOfType(prefab)) return prefab;
			// A path with no prefab still gives an empty Texture2D named by the path whenever that
			// type fits, where Unity's Resources.Load gives null for a missing asset.
			return type.IsAssignableFrom(typeof(Texture2D)) ? new Texture2D(0, 0) { name = path } : null;
		}

		// Awake when first active, then OnEnable / OnDisable as active & enabled changes
		internal static void Refresh(MonoBehaviour m) {
			if (building > 0) {
				if (!pending.Contains(m)) pending.Add(m);
				return;
			}
			if (!m.awoken && !m.destroyed && m.gameObject.activeInHierarchy) {
				m.awoken = true;
				Send(m, "Awake");
			}
			bool on = m.awoken && !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;
			if (on != m.on) {
				m.on = on;
				Send(m, on ? "OnEnable" : "OnDisable");
			}
		}

		internal static void RefreshTree(GameObject go) {
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour m) Refresh(m);
			foreach (Transform t in go.transform.children.ToArray()) RefreshTree(t.gameObject);
		}

		internal static void DestroyLater(Object o) {
			if (o != null && !doomed.Contains(o)) doomed.Add(o);
		}

		internal static void DestroyNow(Object o) {
			if (o == null) return;
			if (o is GameObject go) {
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				go.transform.Detach();
				objects.Remove(go);
			} else if (o is Component c) {
				// Destroying sends OnDisable only; Unity also sends OnDestroy to the script.
				if (c is MonoBehaviour m && m.on) {
					m.on = false;
					Send(m, "OnDisable");
				}
				c.gameObject.components.Remove(c);
				components.Remove(c);
			}
			o.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour m, IEnumerator routine) {
			bool more = false;
			Guard(() => more = routine.MoveNext());
			if (more) routines.Add((m, routine));
			return new Coroutine();
		}

		internal static void Quit() {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray()) if (m.on) Send(m, "OnApplicationQuit");
			HasQuit = true;
			Print("Quit");
		}

		// calls a message by name: the first parameterless method found from the most derived type up
		internal static void Send(MonoBehaviour m, string message) {
			var key = (m.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				for (Type t = key.Item1; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[key] = method;
			}
			// The return value is dropped, so a Start declared as IEnumerator builds its iterator
			// without running any of its body, while Unity runs such a Start as a coroutine.
			if (method != null) Guard(() => method.Invoke(m, null));
		}

		// like Unity, an exception in a script is reported and the frame goes on
		static void Guard(Action a) {
			try { a(); }
			catch (Exception e) {
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				string at = e.StackTrace?.Split('\n')[0].Trim();
				Print("Exception: " + e.GetType().Name + ": " + e.Message + (at != null ? " " + at : ""));
			}
		}
	}
}
