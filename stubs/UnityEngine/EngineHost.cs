// Stand-in for the game engine (namespace UnityEngine): the host side that the engine itself plays.
// It keeps the scene's objects, wakes and steps their scripts frame by frame, moves the bodies,
// runs coroutines, invokes and contact messages, and loads scenes from builders registered by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string name;
			public float due;
			public float rate;
		}

		class Load
		{
			public string scene;
			public bool additive;
			public AsyncOperation op;
		}

		internal static int assetDepth;
		static bool building;
		static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Load> loads = new List<Load>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabMakers = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		static Touch[] nextTouches = new Touch[0];
		static int frame;
		static double clock;

		/// <summary>The name of the scene loaded last (not counting additive loads).</summary>
		public static string SceneName { get; private set; }

		/// <summary>The folder that holds the project's Resources files.</summary>
		public static string ResourcesPath = FindResources();

		static string FindResources()
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (Directory.Exists(Path.Combine(d.FullName, "Resources", "AR"))) return Path.Combine(d.FullName, "Resources");
			return "Resources";
		}

		/// <summary>Registers the code that builds a scene's objects, wired as the scene file would be.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Registers a prefab under a resource path; it is built as an asset on first use.</summary>
		public static void RegisterPrefab(string path, Func<GameObject> make) { prefabMakers[path] = make; prefabs.Remove(path); }

		/// <summary>Builds objects that are assets outside the scene until Instantiate copies them in.</summary>
		public static GameObject MakeAsset(Func<GameObject> make)
		{
			assetDepth++;
			try { return make(); }
			finally { assetDepth--; }
		}

		internal static GameObject Prefab(string path)
		{
			if (!prefabs.TryGetValue(path, out GameObject g) && prefabMakers.TryGetValue(path, out Func<GameObject> make))
				prefabs[path] = g = MakeAsset(make);
			return g;
		}

		/// <summary>Loads a scene at once, as the player does at start.</summary>
		public static void LoadScene(string name)
		{
			if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
			Build(name, false);
		}

		/// <summary>The keys pressed on the next frame.</summary>
		public static void PressKey(KeyCode key) { nextKeys.Add(key); }

		/// <summary>The touches of the next frame.</summary>
		public static void SetTouches(params Touch[] touches) { nextTouches = touches; }

		/// <summary>Forgets every object, scene, prefab, saved value and the clock.</summary>
		public static void Reset()
		{
			foreach (GameObject g in scene.ToList()) MarkDestroyed(g);
			foreach (GameObject g in prefabs.Values) MarkDestroyed(g);
			scene.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); loads.Clear();
			scenes.Clear(); prefabMakers.Clear(); prefabs.Clear(); nextKeys.Clear(); nextTouches = new Touch[0];
			contacts.Clear();
			PlayerPrefs.DeleteAll();
			Input.Clear();
			Time.time = 0; Time.deltaTime = 0; frame = 0; clock = 0;
			SceneName = null;
			Random.InitState(0);
		}

		/// <summary>Runs one frame of the given length.</summary>
		public static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			clock += deltaTime;
			Time.time = (float)clock;
			Input.Next(nextKeys, nextTouches);
			nextKeys.Clear();
			nextTouches = new Touch[0];

			foreach (Behaviour b in Live())
				if (b.awoken && !b.started && b.enabled)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			// Physics and contacts step once per frame with that frame's deltaTime, unlike Unity,
			// which moves 2D physics on a fixed timestep that can run zero or several times a
			// frame.
			Physics();
			Contacts();
			foreach (Behaviour b in Live()) if (b.started && b.enabled) Call(b, "Update", null);
			foreach (Invocation i in invokes.ToList())
			{
				if (!invokes.Contains(i) || Time.time < i.due - 0.0001f || i.owner.destroyed) continue;
				if (i.rate < 0) invokes.Remove(i); else i.due += i.rate;
				Call(i.owner, i.name, null);
			}
			foreach (Coroutine c in coroutines.ToList()) if (!c.done && c.ready()) Advance(c);
			coroutines.RemoveAll(c => c.done);
			foreach (Behaviour b in Live()) if (b.started && b.enabled) Call(b, "LateUpdate", null);
			// OnGUI runs once per frame here, unlike Unity, which may call it several times a
			// frame, once per GUI event.
			foreach (Behaviour b in Live()) if (b.started && b.enabled) Call(b, "OnGUI", null);
			EndOfFrame();
		}

		static IEnumerable<Behaviour> Live()
		{
			return behaviours.ToList().Where(b => !b.destroyed && !b.pendingDestroy && b.go != null && !b.go.isAsset && b.go.activeInHierarchy && !Leaving(b.transform));
		}

		static bool Leaving(Transform t) { return t != null && (t.gameObject.pendingDestroy || Leaving(t.parent)); }

		internal static IEnumerable<GameObject> SceneObjects() { return scene.Where(g => !g.destroyed && !g.pendingDestroy); }

		internal static void Register(GameObject g) { if (!g.isAsset) scene.Add(g); }

		// ---------------------------------------------------------------- lifecycle

		internal static void Wake(GameObject root)
		{
			if (building || root.isAsset) return;
			foreach (GameObject g in root.transform.Hierarchy().ToList())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
				{
					if (b.destroyed) continue;
					if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
					if (b.enabled && !b.enableSent && g.activeInHierarchy) { b.enableSent = true; Call(b, "OnEnable", null); }
				}
			}
		}

		internal static void Sleep(GameObject root)
		{
			foreach (GameObject g in root.transform.Hierarchy())
				foreach (Behaviour b in g.components.OfType<Behaviour>())
				{
					if (b.enableSent) { b.enableSent = false; Call(b, "OnDisable", null); }
					if (b is MonoBehaviour m) m.StopAllCoroutines();
				}
		}

		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
			return methods[key] = found;
		}

		/// <summary>Calls a message method by name, as the engine does, with or without its argument.</summary>
		internal static void Call(Component target, string name, object arg)
		{
			MethodInfo m = (arg != null ? FindMethod(target.GetType(), name, 1) : null) ?? FindMethod(target.GetType(), name, 0);
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, name = name };
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			while (true)
			{
				if (c.owner.destroyed || c.owner.pendingDestroy || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogError(e); c.done = true; return; }
				if (c.done) return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				int at = frame;
				float until = y is WaitForSeconds w ? Time.time + w.seconds - 0.0001f : 0;
				// A yielded WaitForEndOfFrame falls to the last branch like null and resumes in
				// the next frame's coroutine pass, unlike Unity, which resumes it at the end of
				// the same frame.
				if (y is WaitForSeconds) c.ready = () => Time.time >= until;
				else if (y is AsyncOperation op) c.ready = () => op.isDone;
				else if (y is Coroutine other) c.ready = () => other.done;
				else c.ready = () => frame > at;
				return;
			}
		}

		// ---------------------------------------------------------------- objects

		internal static GameObject Clone(GameObject original, Action<Transform> place)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (!(pair.Value is Component c) || c is Transform) continue;
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object inside)) f.SetValue(c, inside);
			}
			if (place != null) place(copy.transform);
			Wake(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			int depth = assetDepth;
			assetDepth = 0;
			GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			assetDepth = depth;
			if (!original.activeSelf) copy.SetActive(false);
			map[original] = copy;
			Transform from = original.transform, to = copy.transform;
			map[from] = to;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Component c in original.components.Skip(1))
			{
				Component cc = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				cc.go = copy;
				if (cc is Behaviour b) { b.awoken = b.started = b.enableSent = false; behaviours.Add(b); }
				if (cc is Animator a) a.ClearState();
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in from.children)
			{
				GameObject cg = CloneTree(child.gameObject, map);
				cg.transform.parent = to;
				cg.transform.localPosition = child.localPosition;
			}
			return copy;
		}

		internal static void Destroy(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			if (obj is GameObject || obj is Component) { obj.pendingDestroy = true; destroyQueue.Add(obj); }
			else obj.destroyed = true;
		}

		static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				List<Object> now = destroyQueue.ToList();
				destroyQueue.Clear();
				foreach (Object o in now)
				{
					if (o.destroyed) continue;
					if (o is Component c)
					{
						if (c is Behaviour b && b.awoken) Call(b, "OnDestroy", null);
						c.gameObject.components.Remove(c);
						c.destroyed = true;
					}
					else DestroyObject((GameObject)o, true);
				}
			}
			foreach (Load l in loads.ToList())
			{
				if (l.op != null && l.op.progress < 0.9f) { l.op.progress = 0.9f; continue; }
				if (l.op != null && !l.op.allowSceneActivation) continue;
				loads.Remove(l);
				Build(l.scene, l.additive);
				if (l.op != null) { l.op.progress = 1; l.op.isDone = true; }
			}
		}

		static void DestroyObject(GameObject g, bool detach)
		{
			if (g.destroyed) return;
			foreach (Behaviour b in g.components.OfType<Behaviour>())
				if (b.awoken) Call(b, "OnDestroy", null);
			foreach (Transform child in g.transform.children.ToList()) DestroyObject(child.gameObject, false);
			if (detach && g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			MarkDestroyed(g);
		}

		static void MarkDestroyed(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToList()) MarkDestroyed(child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			behaviours.RemoveAll(b => b.go == g);
			coroutines.RemoveAll(c => c.owner.go == g);
			invokes.RemoveAll(i => i.owner.go == g);
			scene.Remove(g);
		}

		// ---------------------------------------------------------------- scenes

		internal static void RequestLoad(string name, bool additive, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
			loads.Add(new Load { scene = name, additive = additive, op = op });
		}

		static void Build(string name, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject g in scene.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyObject(g, true);
				SceneName = name;
			}
			int first = scene.Count;
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (GameObject g in scene.Skip(first).ToList()) if (!g.destroyed) Wake(g);
		}

		// ---------------------------------------------------------------- physics

		/// <summary>The overlap a pushed-out box keeps, so that a body at rest keeps its contact.</summary>
		const float Hair = 0.001f;

		/// <summary>Non-kinematic bodies fall under gravity, move by their velocity and are pushed out of solid boxes.</summary>
		static void Physics()
		{
			var solids = Boxes().Where(b => !b.isTrigger).Select(b => (box: b, body: b.gameObject.GetComponentInParent<Rigidbody2D>())).ToList();
			foreach (Rigidbody2D body in SceneObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null && !r.isKinematic).ToList())
			{
				body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
				body.transform.position += (Vector3)body.velocity * Time.deltaTime;
				foreach (var own in solids.Where(s => s.body == body))
					foreach (var other in solids.Where(s => s.body != body))
						PushOut(body, own.box.Bounds(), other.box.Bounds());
			}
		}

		/// <summary>Moves the body out of the other box along the axis of least overlap and stops its motion into it.</summary>
		static void PushOut(Rigidbody2D body, Rect own, Rect other)
		{
			if (!own.Overlaps(other)) return;
			float left = own.xMax - other.xMin, right = other.xMax - own.xMin, down = own.yMax - other.yMin, up = other.yMax - own.yMin;
			float x = Mathf.Min(left, right), y = Mathf.Min(down, up);
			Vector3 move = x < y ? new Vector3(left < right ? -1 : 1, 0, 0) : new Vector3(0, down < up ? -1 : 1, 0);
			body.transform.position += move * Mathf.Max(0, Mathf.Min(x, y) - Hair);
			if (move.x * body.velocity.x < 0) body.velocity.x = 0;
			if (move.y * body.velocity.y < 0) body.velocity.y = 0;
		}

		// ---------------------------------------------------------------- contacts

		static readonly Dictionary<(BoxCollider2D, BoxCollider2D), bool> contacts = new Dictionary<(BoxCollider2D, BoxCollider2D), bool>();

		static void Contacts()
		{
			List<BoxCollider2D> boxes = Boxes().ToList();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					Rigidbody2D ra = a.gameObject.GetComponentInParent<Rigidbody2D>(), rb = b.gameObject.GetComponentInParent<Rigidbody2D>();
					if ((ra == null && rb == null) || ra == rb || !a.Bounds().Overlaps(b.Bounds())) continue;
					now.Add((a, b));
					if (contacts.ContainsKey((a, b))) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					contacts[(a, b)] = trigger;
					Touching(a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger);
				}
			foreach (KeyValuePair<(BoxCollider2D, BoxCollider2D), bool> c in contacts.ToList())
			{
				if (now.Contains(c.Key)) continue;
				contacts.Remove(c.Key);
				if (!c.Key.Item1.destroyed && !c.Key.Item2.destroyed)
					Touching(c.Key.Item1, c.Key.Item2, c.Value ? "OnTriggerExit2D" : "OnCollisionExit2D", c.Value);
			}
		}

		static void Touching(BoxCollider2D a, BoxCollider2D b, string message, bool trigger)
		{
			a.gameObject.SendMessage(message, trigger ? (object)b : new Collision2D(b));
			b.gameObject.SendMessage(message, trigger ? (object)a : new Collision2D(a));
		}

		internal static IEnumerable<BoxCollider2D> Boxes() { return Live().OfType<BoxCollider2D>().Where(b => b.enabled); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Screen size is fixed at 1280 by 720 here, unlike Unity, which reports the real screen or
		/// window size; the camera's pixel conversions use these values.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Touch[] current = new Touch[0];
		static Vector3 mouse;

		internal static void Next(HashSet<KeyCode> pressed, Touch[] touched)
		{
			keys = new HashSet<KeyCode>(pressed);
			current = touched;
			if (touched.Length > 0) mouse = touched[0].position;
		}

		internal static void Clear() { keys.Clear(); current = new Touch[0]; mouse = Vector3.zero; }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		/// <summary>
		/// Uses the same set as GetKeyDown, so a key counts as held only on the frame it was
		/// pressed, unlike Unity, where GetKey stays true while the key is down.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		public static Touch[] touches { get { return current.ToArray(); } }

		public static int touchCount { get { return current.Length; } }

		public static Touch GetTouch(int index) { return current[index]; }

		public static Vector3 mousePosition { get { return mouse; } }
	}

	public static class Application
	{
		/// <summary>
		/// Always Android in this stub, unlike Unity, which reports the platform the game actually
		/// runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(string name) { EngineHost.RequestLoad(name, false, null); }

		public static void LoadLevelAdditive(string name) { EngineHost.RequestLoad(name, true, null); }

		public static AsyncOperation LoadLevelAsync(string name) { return Async(name, false); }

		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Async(name, true); }

		static AsyncOperation Async(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation();
			EngineHost.RequestLoad(name, additive, op);
			return op;
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	public static class Resources
	{
		/// <summary>A registered prefab, else a sprite sized as the project's PNG at that path, else null.</summary>
		public static Object Load(string path)
		{
			GameObject prefab = EngineHost.Prefab(path);
			if (prefab != null) return prefab;
			string file = Path.Combine(EngineHost.ResourcesPath, path + ".png");
			if (!File.Exists(file)) return null;
			byte[] head = new byte[24];
			using (FileStream s = File.OpenRead(file)) s.ReadExactly(head, 0, 24);
			int Big(int at) { return head[at] << 24 | head[at + 1] << 16 | head[at + 2] << 8 | head[at + 3]; }
			return new Sprite { name = Path.GetFileName(path), texture = new Texture2D(Big(16), Big(20)) };
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept only in memory and EngineHost.Reset clears them, unlike Unity, which
		/// saves PlayerPrefs to disk so they survive a restart.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		internal static void DeleteAll() { values.Clear(); }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }

		public static void SetString(string key, string value) { values[key] = value; }

		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }

		public static void LogError(object message) { Console.WriteLine("Error: " + message); }

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public static class Handheld
	{
		/// <summary>
		/// Only logs the path, unlike Unity, which plays the movie full screen on handheld devices.
		/// </summary>
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { Debug.Log("Playing movie " + path); }
	}
}
