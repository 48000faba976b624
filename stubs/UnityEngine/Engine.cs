// Stand-in for the Unity engine's player loop, with the host-side API that stubs/Host and the tests use:
// register levels and prefabs, load a level, run frames, press/move/release the mouse, read the GUI and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static List<GuiControl> drawing = new List<GuiControl>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		internal static string pendingLevel;
		static int levelSerial, pressLevel;
		static bool pressNext, releaseNext, clickUsed;
		static Vector3 pressPos;
		static string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "DecaGo");

		public static string LevelName { get; private set; }
		public static bool Quitted { get; internal set; }
		public static List<GuiControl> Controls { get; private set; } = new List<GuiControl>();
		public static readonly List<string> Log = new List<string>();
		public static event Action<string> Logged;

		public static string DataFolder
		{
			get { return dataFolder; }
			set { dataFolder = value; PlayerPrefs.Forget(); }
		}

		public static void Seed(int seed) { Random.rng = new System.Random(seed); }
		public static void RegisterLevel(string name, Action build) { levels[name] = build; }

		// a prefab lives outside the level until Instantiate copies it
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			objects.Remove(go);
			prefabs[name] = go;
			return go;
		}

		// drops every object, kept ones too, and loads the level at the next frame
		public static void Start(string level)
		{
			foreach (GameObject go in objects.ToList()) Kill(go);
			objects.Clear();
			Log.Clear();
			Quitted = false;
			Input.held = pressNext = releaseNext = false;
			pendingLevel = level;
		}

		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

		// mouse, in screen pixels with y down as the GUI rects
		public static void Press(float x, float y) { Move(x, y); pressNext = true; }
		public static void Move(float x, float y) { Input.mousePosition = new Vector3(x, Screen.height - y, 0); }
		public static void Release() { releaseNext = true; }

		public static void Run(float seconds)
		{
			for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i < n && !Quitted; i++) Frame();
		}

		public static void Frame()
		{
			if (pendingLevel != null) SwitchLevel();
			Input.down = pressNext;
			Input.up = releaseNext;
			if (pressNext) { Input.held = true; pressPos = Input.mousePosition; pressLevel = levelSerial; }
			if (releaseNext) Input.held = false;
			pressNext = releaseNext = clickUsed = false;

			foreach (MonoBehaviour b in Behaviours().ToList())
			{
				if (b.destroyed) continue;
				if (!b.started) { b.started = true; Call(b, "Start", null); }
				Call(b, "Update", null);
			}
			Triggers();
			drawing = new List<GuiControl>();
			// OnGUI runs once per frame here. Unity calls it several times per frame, once for
			// each GUI event such as layout, repaint and each mouse event.
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList())
			{
				GUI.Reset();
				Call(b, "OnGUI", null);
			}
			Controls = drawing;
			foreach (Object o in destroyQueue.ToList())
			{
				GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
				if (go != null) { Kill(go); objects.Remove(go); }
			}
			destroyQueue.Clear();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>());
		}

		static void SwitchLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.Where(o => !o.kept).ToList()) { Kill(go); objects.Remove(go); }
			touching.Clear();
			levelSerial++;
			Action build;
			if (!levels.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			LevelName = name;
			int before = objects.Count;
			build();
			Awaken(objects.Skip(before).ToList());
		}

		// every object of the level exists before the first Awake
		internal static void Awaken(List<GameObject> created)
		{
			List<MonoBehaviour> bs = created.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in bs) Call(b, "Awake", null);
			foreach (MonoBehaviour b in bs) Call(b, "OnEnable", null);
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) { Call(b, "OnDisable", null); Call(b, "OnDestroy", null); }
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}

		// pairs that overlap now and did not in the last frame get OnTriggerEnter2D on both sides
		static void Triggers()
		{
			// Unlike Unity, no Rigidbody2D is needed and overlap is tested between circles only.
			// OnTriggerStay2D and OnTriggerExit2D are never sent.
			List<Collider2D> all = objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.Radius > 0).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D a in all.Where(Receives))
				foreach (Collider2D b in all)
				{
					if (a == b) continue;
					Vector3 d = a.transform.position - b.transform.position;
					if (d.x * d.x + d.y * d.y < (a.Radius + b.Radius) * (a.Radius + b.Radius))
						now.Add(a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a));
				}
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
			{
				Enter(pair.Item1, pair.Item2);
				Enter(pair.Item2, pair.Item1);
			}
			touching = now;
		}

		static bool Receives(Collider2D c)
		{
			return c.gameObject.components.OfType<MonoBehaviour>().Any(b => Method(b.GetType(), "OnTriggerEnter2D") != null);
		}

		static void Enter(Collider2D self, Collider2D other)
		{
			if (self.gameObject.destroyed || other.gameObject.destroyed) return;
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnTriggerEnter2D", other);
		}

		static MethodInfo Method(Type t, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((t, name), out m))
			{
				for (Type s = t; m == null && s != null && s != typeof(MonoBehaviour); s = s.BaseType)
					m = s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(t, name)] = m;
			}
			return m;
		}

		// calls a life-cycle or message method by name, public or private; false when there is none
		internal static bool Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return false;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		// as the inspector does: every empty style, skin and style array element gets an object named after its field
		internal static void Serialize(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null) f.SetValue(c, new GUIStyle { name = f.Name });
				if (f.FieldType == typeof(GUISkin) && f.GetValue(c) == null) f.SetValue(c, new GUISkin { name = f.Name });
				GUIStyle[] arr = f.GetValue(c) as GUIStyle[];
				if (arr != null)
					for (int i = 0; i < arr.Length; i++) if (arr[i] == null) arr[i] = new GUIStyle { name = f.Name + i };
			}
		}

		// a button fires when the mouse was pressed and is released inside it, in this level
		internal static bool Clicked(Rect r)
		{
			if (!Input.up || clickUsed || pressLevel != levelSerial) return false;
			Vector3 m = Input.mousePosition;
			if (!r.Contains(new Vector2(pressPos.x, Screen.height - pressPos.y)) || !r.Contains(new Vector2(m.x, Screen.height - m.y))) return false;
			return clickUsed = true;
		}

		internal static string Plain(string text)
		{
			return Regex.Replace(text ?? "", "<[^>]*>", "").Replace("\0", "");
		}

		internal static void Write(string line)
		{
			Log.Add(line);
			if (Logged != null) Logged(line);
		}
	}
}
