// Stand-in for the Unity engine: the host side. Runs the frame loop at a fixed step, switches
// scenes built by registered builders, clones prefabs, delivers messages by name, triggers,
// animation events, invokes and coroutines, and turns taps and the back key into messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public float at, rate;
		}

		public static TextWriter Out = Console.Out;
		public static string dataPath = "save";
		public static bool quit;
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<AsyncOperation> loading = new List<AsyncOperation>();
		internal static string scene = "", pendingScene;
		internal static float time;
		internal static bool mouseHeld, backKey;
		static List<Coroutine> routines = new List<Coroutine>();
		static List<KeyValuePair<float, Object>> later = new List<KeyValuePair<float, Object>>();
		static List<Object> doomed = new List<Object>();
		static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int frame;
		static bool building;

		public static void Register(string name, Action builder) { builders[name] = builder; }

		// Keeps an object out of the scene: no messages, not found by GameObject.Find.
		public static GameObject Prefab(GameObject go)
		{
			roots.Remove(go);
			go.prefab = true;
			return go;
		}

		public static void Reset()
		{
			roots.Clear(); timers.Clear(); loading.Clear(); routines.Clear(); later.Clear(); doomed.Clear(); touching.Clear();
			scene = ""; pendingScene = null; time = 0; frame = 0;
			quit = mouseHeld = backKey = false;
			PlayerPrefs.Forget();
			iTween.Clear();
		}

		public static void Load(string name)
		{
			if (!builders.ContainsKey(name))
			{
				Out.WriteLine("Error: Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in roots.ToArray())
				if (!g.kept) DestroyNow(g);
			loading.Clear();
			touching.Clear();
			scene = name;
			building = true;
			builders[name]();
			building = false;
			foreach (GameObject g in roots.ToArray()) AwakeTree(g);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0 && !quit; i--) Frame();
		}

		public static void Frame()
		{
			time += Time.step;
			frame++;
			foreach (MonoBehaviour b in StartPending())
				if (Runs(b) && b.started) Send(b, "Update");
			backKey = false;

			foreach (Timer t in timers.Where(t => t.at <= time).OrderBy(t => t.at).ToList())
			{
				if (!timers.Contains(t)) continue;
				if (t.rate < 0 || t.owner.destroyed) timers.Remove(t); else t.at += t.rate;
				if (Live(t.owner.gameObject)) Send(t.owner, t.method);
			}
			foreach (KeyValuePair<float, Object> d in later.Where(d => d.Key <= time).ToList())
			{
				later.Remove(d);
				doomed.Add(d.Value);
			}
			foreach (Coroutine c in routines.ToList())
			{
				if (!Live(c.owner.gameObject) || c.owner.destroyed) routines.Remove(c);
				else if (time >= c.until && c.frame < frame) Step(c);
			}
			iTween.Tick(Time.step);
			foreach (GameObject g in Walk(false))
				foreach (Animator a in g.components.OfType<Animator>().ToList())
					if (a.enabled && Live(g)) a.Tick(Time.step);
			Physics(Walk(false));

			foreach (Object o in doomed.ToList()) DestroyNow(o);
			doomed.Clear();
			foreach (AsyncOperation op in loading.ToList())
			{
				if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.1f);
				else { op.isDone = true; pendingScene = op.scene; loading.Remove(op); }
			}
			if (pendingScene != null)
			{
				string next = pendingScene;
				pendingScene = null;
				Load(next);
			}
		}

		// Start runs before the first Update, and before input reaches a new scene.
		static List<MonoBehaviour> StartPending()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject g in Walk(false)) scripts.AddRange(g.components.OfType<MonoBehaviour>());
			foreach (MonoBehaviour b in scripts)
				if (Runs(b) && !b.started) { b.started = true; Send(b, "Start"); }
			return scripts;
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && Live(b.gameObject); }

		static void Physics(List<GameObject> live)
		{
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject g in live)
				foreach (Component c in g.components)
				{
					if (c is Collider2D col && col.enabled) colliders.Add(col);
					if (c is Rigidbody2D rb)
					{
						// Falling is all the physics here: a Rigidbody2D gains downward speed from
						// gravity each step and nothing ever stops it, whereas Unity's bodies
						// collide, carry a settable velocity and can be kinematic.
						rb.fall += 9.81f * rb.gravityScale * Time.step;
						g.transform.Translate(new Vector3(0, -rb.fall * Time.step, 0));
					}
				}
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					// Enter messages go to both objects of any overlapping pair of enabled
					// colliders on different objects, once, on the frame the pair starts touching;
					// Unity sends trigger messages only when a Rigidbody2D and a trigger collider
					// are involved, and also sends stay and exit messages, which never come here.
					if (a.gameObject == b.gameObject || !Overlap(a, b)) continue;
					now.Add(Tuple.Create(a, b));
					if (touching.Contains(Tuple.Create(a, b)) || touching.Contains(Tuple.Create(b, a))) continue;
					SendAll(a.gameObject, "OnTriggerEnter2D", b);
					SendAll(b.gameObject, "OnTriggerEnter2D", a);
				}
			touching = now;
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector3 ea = Extent(a), eb = Extent(b), d = a.transform.position - b.transform.position;
			return Math.Abs(d.x) < ea.x + eb.x && Math.Abs(d.y) < ea.y + eb.y;
		}

		static Vector3 Extent(Collider2D c)
		{
			Vector3 s = c.transform.lossyScale;
			// A circle is tested as a square with sides of twice its radius, and no shape is
			// rotated, so corners count as touching where Unity's circle test would not.
			Vector3 size = c is BoxCollider2D box ? box.size : new Vector3(2 * ((CircleCollider2D)c).radius, 2 * ((CircleCollider2D)c).radius, 0);
			return new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, 0);
		}

		// Messages by name, private methods too; an exception is printed and the frame goes on.
		internal static bool Send(MonoBehaviour b, string name, params object[] args)
		{
			string key = b.GetType().FullName + "." + name + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return false;
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e)
			{
				Exception x = e.InnerException;
				Out.WriteLine("Error: " + x.GetType().Name + " in " + b.GetType().Name + "." + name + ": " + x.Message
					+ " " + (x.StackTrace ?? "").Split('\n')[0].Trim());
			}
			return true;
		}

		internal static void SendAll(GameObject go, string name, params object[] args)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed) Send(b, name, args);
		}

		internal static void Schedule(MonoBehaviour owner, string method, float delay, float rate)
		{
			if (owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null)
				Out.WriteLine("Error: Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
			else
				timers.Add(new Timer { owner = owner, method = method, at = time + delay, rate = rate });
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = frame;
			try
			{
				if (!c.routine.MoveNext()) { routines.Remove(c); return; }
			}
			catch (Exception x)
			{
				Out.WriteLine("Error: " + x.GetType().Name + " in a coroutine of " + c.owner.GetType().Name + ": " + x.Message);
				routines.Remove(c);
				return;
			}
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.until = w == null ? 0 : time + w.seconds;
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!building && Live(go)) Awake(go);
		}

		/// <summary>
		/// Only Awake is sent here, and a play-on-awake AudioSource is started; Unity also sends
		/// OnEnable at this point and OnDisable on deactivation, and this host sends neither.
		/// </summary>
		static void Awake(GameObject go)
		{
			if (!go.active) return;
			foreach (Component c in go.components.ToList())
			{
				if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
				if (c is AudioSource au && !au.awoken) { au.awoken = true; if (au.playOnAwake) au.Play(); }
			}
			foreach (Transform t in go.transform.children.ToList()) Awake(t.gameObject);
		}

		internal static Transform Root(Transform t)
		{
			while (t._parent != null) t = t._parent;
			return t;
		}

		static bool Live(GameObject go)
		{
			return !go.destroyed && go.activeInHierarchy && roots.Contains(Root(go.transform).gameObject);
		}

		static List<GameObject> Walk(bool inactive)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject r in roots.ToList()) Walk(r, list, inactive);
			return list;
		}

		static void Walk(GameObject g, List<GameObject> list, bool inactive)
		{
			if (!g.active && !inactive) return;
			list.Add(g);
			foreach (Transform t in g.transform.children) Walk(t.gameObject, list, inactive);
		}

		// An active object by name, or by PARENT/NAME (direct parents); one that shows comes first.
		public static GameObject Find(string path, bool inactive = false)
		{
			string[] parts = path.Split('/');
			GameObject found = null;
			int best = -1;
			foreach (GameObject g in Walk(inactive))
			{
				if (g.name != parts[parts.Length - 1]) continue;
				Transform t = g.transform.parent;
				int i = parts.Length - 2;
				for (; i >= 0 && t != null && t.name == parts[i]; i--) t = t.parent;
				// Ranking a match whose scale is not zero above one that is zero is this host's
				// own rule; Unity's GameObject.Find has no such ranking.
				int rank = g.transform.lossyScale.x != 0 ? 1 : 0;
				if (i < 0 && rank > best) { found = g; best = rank; }
			}
			return found;
		}

		public static string Prefs()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in PlayerPrefs.All) sb.Append(kv.Key).Append(" = ").AppendLine(kv.Value);
			return sb.ToString();
		}

		internal static GameObject Clone(GameObject original, Vector3 position)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(original, null, map);
			// Public fields and all fields of UnityEngine classes are copied, with references into
			// the cloned tree pointed at the copies; private fields marked SerializeField, which
			// Unity copies, keep the values a new instance gets.
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || t.Namespace == "UnityEngine"))
								f.SetValue(pair.Value, Map(f.GetValue(c), map));
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			AwakeTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject o, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(o.name) { tag = o.tag, active = o.active };
			map[o] = g;
			map[o.transform] = g.transform;
			g.transform.localPosition = o.transform.localPosition;
			g.transform.localScale = o.transform.localScale;
			g.transform.localEulerAngles = o.transform.localEulerAngles;
			if (parent != null) g.transform.SetParent(parent);
			foreach (Component c in o.components)
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					g.Attach(n);
					map[c] = n;
				}
			foreach (Transform t in o.transform.children) CloneTree(t.gameObject, g.transform, map);
			return g;
		}

		static object Map(object v, Dictionary<object, object> map)
		{
			object m;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Map(a.GetValue(i), map), i);
				return n;
			}
			return v != null && map.TryGetValue(v, out m) ? m : v;
		}

		internal static void Destroy(Object o, float delay)
		{
			if (o == null) return;
			if (delay > 0) later.Add(new KeyValuePair<float, Object>(time + delay, o));
			else doomed.Add(o);
		}

		/// <summary>
		/// No OnDestroy message is sent, unlike in Unity, which calls it on each script of a
		/// destroyed object.
		/// </summary>
		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			if (g.transform._parent != null) g.transform._parent.children.Remove(g.transform); else roots.Remove(g);
			Kill(g);
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform t in g.transform.children) Kill(t.gameObject);
		}

		// Input: an object can be pressed when it is active, its collider on and its scale not zero.
		public static bool Press(GameObject go)
		{
			StartPending();
			Collider2D col = go == null ? null : go.GetComponent<Collider2D>();
			Vector3 s = go == null ? new Vector3() : go.transform.lossyScale;
			if (go == null || !Live(go) || col == null || !col.enabled || s.x == 0 || s.y == 0)
			{
				Out.WriteLine("(" + (go == null ? "no such object" : go.name + " cannot be tapped now") + ")");
				return false;
			}
			mouseHeld = true;
			SendAll(go, "OnMouseDown");
			return true;
		}

		public static void Release(GameObject go)
		{
			mouseHeld = false;
			if (go != null) SendAll(go, "OnMouseUp");
		}

		public static void Tap(GameObject go)
		{
			if (!Press(go)) return;
			Frame();
			Release(go);
		}

		public static void TapScreen()
		{
			mouseHeld = true;
			Frame();
			mouseHeld = false;
		}

		public static void Back()
		{
			backKey = true;
			Frame();
		}

		// The active hierarchy: name, position, scale, alpha, collider, animator state, sprite, audio.
		public static string Show(string path = null)
		{
			StringBuilder sb = new StringBuilder();
			GameObject found = path == null ? null : Find(path);
			if (path == null)
				foreach (GameObject r in roots.ToList()) Describe(r, 0, sb);
			else if (found != null) Describe(found, 0, sb);
			return sb.ToString();
		}

		static void Describe(GameObject g, int depth, StringBuilder sb)
		{
			if (!g.active) return;
			sb.Append(' ', depth * 2).Append(g.name).Append(" at ").Append(g.transform.position);
			Vector3 s = g.transform.localScale;
			if (s.x != 1 || s.y != 1) sb.Append(" scale ").Append(s);
			bool shown = s.x != 0 && s.y != 0;
			foreach (Component c in g.components)
			{
				if (c is SpriteRenderer r)
					sb.Append(r.enabled ? "" : " hidden").Append(r.color.a == 1 ? "" : FormattableString.Invariant($" alpha {r.color.a:0.##}"))
						.Append(r.sprite == null || r.sprite.name == g.name ? "" : " sprite " + r.sprite.name);
				if (c is Collider2D col) sb.Append(col.enabled ? " collider on" : " collider off");
				if (c is Animator a && a.stateName != null) sb.Append(" anim ").Append(a.stateName).Append(a.enabled ? "" : " (stopped)");
				if (c is AudioSource au && au.clip != null)
					sb.Append(" audio ").Append(au.clip.name).Append(" vol ").Append(au.volume).Append(au.isPlaying ? " playing" : "");
			}
			sb.AppendLine();
			if (shown)
				foreach (Transform t in g.transform.children) Describe(t.gameObject, depth + 1, sb);
		}
	}
}
