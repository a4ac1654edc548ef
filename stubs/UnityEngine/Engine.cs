// Stand-in for the Unity engine's player loop and its static services (Time, Screen, Application, Debug, Handheld, Resources, PlayerPrefs); the host drives it a frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		// A due Invoke, or a coroutine waiting for its time, its next frame or its request.
		internal class Pending {
			internal MonoBehaviour owner;
			internal string method;
			internal IEnumerator routine;
			internal double due;
			internal int frame;
			internal WWW www;
		}

		public class Drawn {
			public string what;
			public Rect rect;
			public Color color;
			public float rotation;
		}

		public static List<GameObject> objects = new List<GameObject>();
		public static List<Drawn> drawn = new List<Drawn>();
		public static Action<int> setUp;
		public static Vector2? click;
		public static List<Action> physics = new List<Action>();
		public static bool quit;
		public static float rpm;
		internal static List<Object> destroying = new List<Object>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Pending> routines = new List<Pending>();
		internal static int frame, loadLevel;
		static Dictionary<string, object> resources = new Dictionary<string, object>();

		public static void Reset () {
			Clear();
			PlayerPrefs.prefs.Clear();
			resources.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Input.keys.Clear();
			quit = false;
			rpm = 0;
		}

		static void Clear () {
			foreach (GameObject o in objects) {
				o.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			destroying.Clear();
			loadLevel = -1;
		}

		// Sets up scene n in place of the one there, then wakes it.
		public static void Load (int n) {
			Clear();
			Application.loadedLevel = n;
			Console.WriteLine("scene " + n);
			setUp(n);
			foreach (GameObject o in objects.ToList()) {
				Awake(o);
			}
		}

		// What the host puts under a path for Resources.Load; a prefab stays out of the scene.
		public static void AddResource (string path, object asset) {
			resources[path] = asset;
			GameObject go = asset as GameObject;
			if (go != null) {
				Unlist(go);
			}
		}

		static void Unlist (GameObject go) {
			objects.Remove(go);
			foreach (Transform child in go.transform.children) {
				Unlist(child.gameObject);
			}
		}

		internal static object Resource (string path) {
			object asset;
			resources.TryGetValue(path, out asset);
			return asset;
		}

		static IEnumerable<MonoBehaviour> Live () {
			return objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
		}

		internal static void Awake (GameObject go) {
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) {
				if (!b.awoken && go.activeInHierarchy) {
					b.awoken = true;
					Call(b, "Awake", null);
				}
			}
		}

		// Runs one frame of 1/60 s, in Unity's order; while a request is out, it takes that much
		// real time too.
		public static void Frame () {
			if (routines.Any(p => p.www != null && !p.www.isDone)) {
				System.Threading.Thread.Sleep(16);
			}
			frame++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (GameObject o in objects.ToList()) {
				Awake(o);
			}
			foreach (MonoBehaviour b in Live().Where(b => b.enabled && !b.started)) {
				b.started = true;
				Call(b, "Start", null);
			}
			// FixedUpdate runs once each frame here, on the same 1/60 s step; Unity runs it zero
			// or more times a frame at its own fixed step.
			Each("FixedUpdate");
			foreach (Action a in physics) {
				Catch(a);
			}
			Each("Update");
			foreach (Pending p in invokes.Where(p => p.due <= Time.time + 1e-6).ToList()) {
				invokes.Remove(p);
				if (p.owner) {
					Call(p.owner, p.method, null);
				}
			}
			foreach (Pending p in routines.ToList()) {
				if (p.frame < frame && (p.www == null ? p.due <= Time.time + 1e-6 : p.www.isDone)) {
					routines.Remove(p);
					Step(p);
				}
			}
			drawn.Clear();
			GUI.matrix = new Matrix4x4();
			GUI.color = Color.white;
			// OnGUI runs once a frame here and sees the frame's click; Unity calls it at least
			// twice a frame, once for each GUI event.
			Each("OnGUI");
			click = null;
			foreach (Object o in destroying.ToList()) {
				Remove(o);
			}
			destroying.Clear();
			if (loadLevel >= 0) {
				Load(loadLevel);
			}
		}

		static void Each (string method) {
			foreach (MonoBehaviour b in Live().Where(b => b.enabled && b.started)) {
				if (b.gameObject.activeInHierarchy && b.enabled) {
					Call(b, method, null);
				}
			}
		}

		static void Remove (Object o) {
			GameObject go = o as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToList()) {
					Remove(child.gameObject);
				}
				objects.Remove(go);
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			} else if (o is Component) {
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
			invokes.RemoveAll(p => !p.owner);
			routines.RemoveAll(p => !p.owner);
		}

		// Calls a script's method by name; what it throws is printed and the frame goes on.
		internal static void Call (MonoBehaviour b, string method, object arg) {
			// A one-parameter method is called only when arg is not null, and a name with no match
			// does nothing; Unity's SendMessage logs an error by default when nothing receives it.
			foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				int n = m.GetParameters().Length;
				if (m.Name == method && (n == 0 || n == 1 && arg != null)) {
					Catch(() => m.Invoke(b, n == 0 ? null : new object[] { arg }));
					return;
				}
			}
		}

		static void Catch (Action a) {
			try {
				a();
			} catch (Exception e) {
				if (e is TargetInvocationException) {
					e = e.InnerException;
				}
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}

		// Runs a coroutine to its next yield and books when it goes on.
		internal static void Step (Pending p) {
			bool more = false;
			Catch(() => more = p.routine.MoveNext());
			if (!more) {
				return;
			}
			object y = p.routine.Current;
			p.frame = frame;
			p.www = y as WWW;
			p.due = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0;
			routines.Add(p);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		internal static double time;

		/// <summary>
		/// Gives deltaTime unchanged; Unity's is smoothed over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720 whatever the host does; Unity reports the real window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application {
		public static int loadedLevel;

		public static void LoadLevel (int index) { Engine.loadLevel = index; }

		public static void OpenURL (string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit () {
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}

		public static void CaptureScreenshot (string filename, int superSize) {
			Console.WriteLine("CaptureScreenshot: " + filename + " x" + superSize);
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public enum AndroidActivityIndicatorStyle {
		Small
	}

	public static class Handheld {
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) {
			Console.WriteLine("Handheld.SetActivityIndicatorStyle: " + style);
		}

		public static void StartActivityIndicator () { Console.WriteLine("Handheld.StartActivityIndicator"); }
	}

	public static class Resources {
		public static Object Load (string path, Type systemTypeInstance) {
			object asset = Engine.Resource(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? (Object)asset : null;
		}
	}

	// In memory for the run; a key read as the other type answers the default.
	public static class PlayerPrefs {
		internal static SortedDictionary<string, object> prefs = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static bool HasKey (string key) { return prefs.ContainsKey(key); }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }

		public static int GetInt (string key) {
			object v;
			return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static string GetString (string key) {
			object v;
			return prefs.TryGetValue(key, out v) && v is string ? (string)v : "";
		}
	}
}
