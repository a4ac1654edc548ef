// The start: plays the engine's part on a 1280x720 screen. It sets up scene 0, then takes the commands of the README, one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Book per-frame actions from the commands, then run frames on demand, so the game only ever sees
/// input for frames a command asked for.
/// </summary>
public class Host {
	/// <summary>
	/// Actions booked by commands, keyed by the frame number they run on. Frame removes each list
	/// once it has run.
	/// </summary>
	readonly Dictionary<int, List<Action>> plan = new Dictionary<int, List<Action>>();
	/// <summary>
	/// Touches for the frame being run. They are cleared at its start, refilled by booked actions
	/// and copied into Input.touches.
	/// </summary>
	readonly List<Touch> touches = new List<Touch>();
	/// <summary>
	/// Frames run so far. The frame about to run is ran + 1.
	/// </summary>
	int ran;

	/// <summary>
	/// Reads commands until input ends or Run returns false, which it does on quit or once the game
	/// has quit.
	/// </summary>
	public static void Main () {
		Host host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null && host.Run(line)) {
		}
	}

	public Host () {
		// setUp must be set before Load(0) so that scene 0 is built through Scenes.Build.
		Engine.Reset();
		Engine.setUp = Scenes.Build;
		Engine.Load(0);
	}

	// Books what a command asks of each of the next n frames.
	void Next (int n, Action action) {
		// Books frames ran+1 to ran+n. With ran at 5 and n at 3, the action runs on frames 6, 7
		// and 8, and an n of 0 or less books nothing.
		for (int i = 1; i <= n; i++) {
			if (!plan.ContainsKey(ran + i)) {
				plan[ran + i] = new List<Action>();
			}
			plan[ran + i].Add(action);
		}
	}

	void Frame () {
		ran++;
		// Keys and mouse hold only on booked frames: last frame's state moves to the last-frame
		// fields and the current state starts empty before this frame's bookings refill it.
		Input.lastKeys = new HashSet<KeyCode>(Input.keys);
		Input.keys.Clear();
		Input.lastMouse = Input.mouse;
		Input.mouse = false;
		touches.Clear();
		// Cleared before the bookings run, so the actions Send adds stay for this frame only.
		Engine.physics.Clear();
		List<Action> due;
		if (plan.TryGetValue(ran, out due)) {
			due.ForEach(a => a());
			plan.Remove(ran);
		}
		Input.touches = touches.ToArray();
		Engine.Frame();
	}

	// A name, or a path of names from a top object, inactive objects included.
	static GameObject Named (string name) {
		string[] path = name.Split('/');
		// A single name may match any object, but a path must start at a top object. Active
		// matches sort ahead of inactive ones, because false orders before true.
		Transform t = Engine.objects.Where(o => o.name == path[0] && (path.Length == 1 || o.transform.parent == null)).OrderBy(o => !o.activeInHierarchy).Select(o => o.transform).FirstOrDefault();
		for (int i = 1; i < path.Length && t != null; i++) {
			t = t.FindChild(path[i]);
		}
		// A name that matches nothing leaves t null, so this throws and Run prints the command as
		// one it cannot do.
		return t.gameObject;
	}

	// Runs one command; false once the game has quit.
	public bool Run (string line) {
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) {
			return true;
		}
		Func<int, float> f = i => float.Parse(w[i], System.Globalization.CultureInfo.InvariantCulture);
		// A frame count is optional and defaults to 1 when the word is absent.
		Func<int, int> count = i => w.Length > i ? int.Parse(w[i]) : 1;
		try {
			switch (w[0]) {
			case "frames":
				for (int i = count(1); i > 0 && !Engine.quit; i--) {
					Frame();
				}
				break;
			case "click":
				Vector2 at = new Vector2(f(1), f(2));
				Next(1, () => Engine.click = at);
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
				// Dropping the key from the last-frame set on its first frame makes it read as
				// newly pressed, even if it was held the frame before.
				Next(1, () => Input.lastKeys.Remove(key));
				Next(count(2), () => Input.keys.Add(key));
				break;
			case "touch":
				// Commands give y from the top of the screen. On the 720-pixel screen, a y of 100
				// becomes 620.
				Touch touch = new Touch { fingerId = int.Parse(w[1]), phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[2]), position = new Vector2(f(3), Screen.height - f(4)) };
				Next(count(5), () => touches.Add(touch));
				break;
			case "mouse":
				Vector3 point = new Vector3(f(1), Screen.height - f(2), 0);
				Next(count(3), () => {
					Input.mouse = true;
					Input.mousePosition = point;
				});
				break;
			case "send":
				Send(w[1], w[2], w[3], count(4));
				break;
			case "rpm":
				// rpm, place and load act at once rather than on a booked frame.
				Engine.rpm = f(1);
				break;
			case "place":
				// The last three words are the position and the words between form the name.
				// "place Bus Stop 1 2 3" gives n = 3, the name "Bus Stop" and the position (1, 2,
				// 3).
				int n = w.Length - 3;
				Named(string.Join(" ", w, 1, n - 1)).transform.position = new Vector3(f(n), f(n + 1), f(n + 2));
				break;
			case "load":
				Engine.Load(int.Parse(w[1]));
				break;
			case "screen":
				PrintScreen();
				break;
			case "show":
				Show(Named(string.Join(" ", w, 1, w.Length - 1)));
				break;
			case "prefs":
				foreach (KeyValuePair<string, object> p in PlayerPrefs.prefs) {
					Console.WriteLine(p.Key + " " + p.Value);
				}
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine("cannot: " + line + " (" + e.Message + ")");
		}
		return !Engine.quit;
	}

	// What physics would report to the object named, from an object with that tag.
	void Send (string name, string message, string tag, int n) {
		Next(n, () => Engine.physics.Add(() => {
			GameObject other = new GameObject(tag);
			// Taken out of Engine.objects so that name lookups and the screen listing don't find
			// it.
			Engine.objects.Remove(other);
			other.tag = tag;
			other.AddComponent<Collider>();
			// OnCollisionEnter gets a Collision, OnParticleCollision gets the object itself, and
			// any other message gets its collider.
			object arg = message == "OnCollisionEnter" ? new Collision { gameObject = other } : message == "OnParticleCollision" ? (object)other : other.collider;
			GameObject target = Named(name);
			if (target.activeInHierarchy) {
				target.SendMessage(message, arg);
			}
		}));
	}

	void PrintScreen () {
		foreach (Engine.Drawn d in Engine.drawn) {
			Console.WriteLine(d.what + " " + d.rect + " " + d.color + " " + d.rotation.ToString("0.0") + "°");
		}
		foreach (GUITexture t in Engine.objects.SelectMany(o => o.components.OfType<GUITexture>())) {
			if (t.enabled && t.gameObject.activeInHierarchy) {
				Rect r = t.pixelInset;
				// pixelInset counts y from the bottom, and this prints y from the top, so a
				// 160-high inset at y 20 prints at y 540.
				Console.WriteLine("GUITexture " + t.name + " " + new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height));
			}
		}
	}

	static void Show (GameObject go) {
		Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position + " turned " + go.transform.rotation);
		foreach (Component c in go.components.Where(c => !(c is Transform))) {
			string line = "  " + c.GetType().Name;
			if (c is Behaviour) {
				line += ((Behaviour)c).enabled ? " enabled" : " disabled";
			}
			if (!(c is MonoBehaviour)) {
				// For components that aren't scripts, lists the public fields declared on the
				// component's own type, showing a material by its main texture.
				foreach (FieldInfo field in c.GetType().GetFields().Where(x => x.DeclaringType == c.GetType())) {
					object value = field.GetValue(c);
					line += " " + field.Name + "=" + (value is Material ? ((Material)value).mainTexture : value);
				}
			}
			if (c is Animation) {
				line += string.Concat(((Animation)c).states.Select(s => " " + s.Key + ".speed=" + s.Value.speed));
			}
			Console.WriteLine(line);
		}
	}
}
