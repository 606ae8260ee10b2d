// Plain stand-in of the Unity engine for this project: the host loop. One global scene; the host
// (tests, example) drives it with Engine.Reset/Frame/Frames and the input and tap helpers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static Dictionary<long, Collider2D[]> touching = new Dictionary<long, Collider2D[]>();
		static Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		const float Step = 0.02f;
		static double clock;

		// Input set by the host; copied into Input at the start of each Frame().
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }

		public static void Reset() {
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			touching.Clear();
			clock = 0; Time.time = 0f; Time.deltaTime = Step; Time.fixedDeltaTime = Step; Time.timeScale = 1f; Time.frameCount = 0;
			mousePosition = Vector3.zero; mouseHeld = false; keys.Clear();
			Input.Snapshot(); Input.Snapshot();
			Resources.assets.Clear();
			Application.loadedLevel = 0; Application.requestedLevel = -1; Application.openedURL = null; Application.hasQuit = false;
			Camera.main = null;
			Screen.width = 800; Screen.height = 480; Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Random.InitState(12345);
			LayerMask.ResetNames();
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		/// <summary>
		/// One call is one frame, with exactly one FixedUpdate pass and one Update pass, each
		/// moving time by 0.02 s times timeScale. Unity runs FixedUpdate zero or more times per
		/// frame, and none while timeScale is 0. Here FixedUpdate runs once every frame, even at
		/// timeScale 0.
		/// </summary>
		public static void Frame() {
			Time.frameCount++;
			Input.Snapshot();
			// Inside FixedUpdate, Unity's deltaTime reads fixedDeltaTime; here both passes read
			// this same scaled step.
			Time.deltaTime = Step * Time.timeScale;
			Time.fixedDeltaTime = Step;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			RunStarts();
			foreach (Component c in Running()) if (c.isOn && !c.destroyed) Send(c, "FixedUpdate", null, false);
			RunCoroutines(0);
			Triggers();
			RunStarts();
			foreach (Component c in Running()) if (c.isOn && !c.destroyed) Send(c, "Update", null, false);
			RunCoroutines(1);
			RunCoroutines(2);
			RunDestroys();
		}

		// Takes a tree out of the scene: a prefab that gets no messages and is found by no query.
		public static GameObject Asset(GameObject go) {
			if (!ReferenceEquals(go.transform.parentT, null)) {
				go.transform.parentT.children.Remove(go.transform);
				go.transform.parentT = null;
			}
			SetAsset(go, true);
			return go;
		}

		public static Vector3 ScreenPoint(Vector3 world) {
			if (Camera.main == null) throw new InvalidOperationException("Camera.main is not set");
			return Camera.main.WorldToScreenPoint(world);
		}
		public static void Press(Vector3 world) { mousePosition = ScreenPoint(world); mouseHeld = true; Frame(); }
		public static void Drag(Vector3 world) { mousePosition = ScreenPoint(world); Frame(); }
		public static void Release() { mouseHeld = false; Frame(); }
		public static void Tap(Vector3 world) { Press(world); Release(); }
		public static void Key(KeyCode k) { SetKey(k, true); Frame(); SetKey(k, false); Frame(); }

		internal static void SetAsset(GameObject go, bool asset) {
			go.asset = asset;
			foreach (Transform ch in go.transform.children) SetAsset(ch.gameObject, asset);
		}

		// ---- lifecycle ----

		static List<Component> Running() {
			List<Component> list = new List<Component>();
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (c is MonoBehaviour && c.isOn && c.started) list.Add(c);
			}
			return list;
		}

		static void RunStarts() {
			for (int pass = 0; pass < 100; pass++) {
				List<Component> list = new List<Component>();
				foreach (GameObject go in objects) {
					if (!go.activeInHierarchy) continue;
					foreach (Component c in go.components) if (c is MonoBehaviour && c.isOn && !c.started) list.Add(c);
				}
				if (list.Count == 0) return;
				foreach (Component c in list) {
					if (!c.isOn || c.started || c.destroyed) continue;
					c.started = true;
					Send(c, "Start", null, false);
				}
			}
		}

		internal static void Refresh(GameObject go) {
			if (go.destroyed || go.asset) return;
			foreach (Component c in go.components.ToArray()) Refresh(c);
			foreach (Transform ch in go.transform.children.ToArray()) Refresh(ch.gameObject);
		}

		// Brings a component's Awake/OnEnable/OnDisable state in line with its object and enabled flag.
		internal static void Refresh(Component c) {
			GameObject go = c.gameObject;
			if (c.destroyed || go.asset) return;
			bool mb = c is MonoBehaviour;
			if (!go.activeInHierarchy) {
				if (c.isOn) { c.isOn = false; if (mb) Send(c, "OnDisable", null, false); }
				if (mb) StopCoroutines((MonoBehaviour)c);
				return;
			}
			if (!c.awoken) {
				c.awoken = true;
				if (mb) Send(c, "Awake", null, false);
				if (c.destroyed || !go.activeInHierarchy) return;
			}
			bool live = !(c is Behaviour) || ((Behaviour)c).enabled;
			if (live && !c.isOn) { c.isOn = true; if (mb) Send(c, "OnEnable", null, false); }
			else if (!live && c.isOn) { c.isOn = false; if (mb) Send(c, "OnDisable", null, false); }
		}

		static bool IsEngineType(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine"); }

		static MethodInfo FindMethod(Type type, string name) {
			Dictionary<string, MethodInfo> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
			MethodInfo found;
			if (byName.TryGetValue(name, out found)) return found;
			for (Type t = type; found == null && t != null && !IsEngineType(t); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters) { found = m; break; }
				}
			}
			byName[name] = found;
			return found;
		}

		// Invokes the named method (0 or 1 parameter) on the component; false when it has none.
		internal static bool Send(Component c, string name, object arg, bool hasArg) {
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1) {
				Type pt = ps[0].ParameterType;
				args = new[] { arg == null && pt.IsValueType ? Activator.CreateInstance(pt) : arg };
			}
			object r;
			try {
				r = m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				// Rethrows the script's own exception, which ends the frame at this point, unlike
				// Unity, which logs it and goes on with the other scripts.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (r is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
			return true;
		}

		static void SendAll(GameObject go, string name, object arg) {
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour && !c.destroyed) Send(c, name, arg, true);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			if (routine == null) throw new ArgumentNullException("routine");
			if (owner.destroyed || !owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner) {
			foreach (Coroutine co in coroutines) {
				if (ReferenceEquals(co.owner, owner)) co.done = true;
			}
		}

		static void Advance(Coroutine co) {
			try {
				while (!co.done) {
					IEnumerator top = co.stack.Peek();
					if (!top.MoveNext()) {
						co.stack.Pop();
						if (co.stack.Count == 0) co.done = true;
						continue;
					}
					object y = top.Current;
					if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
					co.wait = y;
					co.waitFrame = Time.frameCount;
					if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
					return;
				}
			} catch {
				co.done = true;
				throw;
			}
		}

		// phase 0: WaitForFixedUpdate, 1: null / WaitForSeconds / nested Coroutine, 2: WaitForEndOfFrame.
		static void RunCoroutines(int phase) {
			foreach (Coroutine co in coroutines.ToArray()) {
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				object w = co.wait;
				bool ready;
				if (phase == 0) ready = w is WaitForFixedUpdate && co.waitFrame < Time.frameCount;
				else if (phase == 2) ready = w is WaitForEndOfFrame;
				else if (w is WaitForSeconds) ready = co.waitFrame < Time.frameCount && co.resumeAt <= Time.time + 1e-4f;
				else if (w is Coroutine) ready = ((Coroutine)w).done;
				else ready = !(w is YieldInstruction) && co.waitFrame < Time.frameCount;
				if (ready) Advance(co);
			}
			coroutines.RemoveAll(co => co.done);
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object obj, float t) {
			if (!Object.IsNull(obj)) pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void RunDestroys() {
			for (int pass = 0; pass < 100; pass++) {
				List<Object> due = new List<Object>();
				pendingDestroy.RemoveAll(p => {
					if (p.Value > Time.time + 1e-4f) return false;
					due.Add(p.Key);
					return true;
				});
				if (due.Count == 0) return;
				foreach (Object o in due) DoDestroy(o);
			}
		}

		internal static void DoDestroy(Object o) {
			if (Object.IsNull(o)) return;
			GameObject go = o as GameObject;
			Component comp = o as Component;
			if (go == null && comp == null) { o.destroyed = true; return; }
			if (comp is Transform) go = comp.gameObject;
			List<Component> comps = new List<Component>();
			List<GameObject> gos = new List<GameObject>();
			if (go != null) Collect(go, gos, comps); else comps.Add(comp);
			foreach (Component c in comps) {
				if (c.isOn && !c.destroyed) { c.isOn = false; if (c is MonoBehaviour) Send(c, "OnDisable", null, false); }
				if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c);
			}
			foreach (Component c in comps) if (c.awoken && !c.destroyed && c is MonoBehaviour) Send(c, "OnDestroy", null, false);
			foreach (Component c in comps) { c.destroyed = true; c.gameObject.components.Remove(c); }
			foreach (GameObject g in gos) { g.destroyed = true; objects.Remove(g); }
			if (go != null && !ReferenceEquals(go.transform.parentT, null)) go.transform.parentT.children.Remove(go.transform);
		}

		static void Collect(GameObject go, List<GameObject> gos, List<Component> comps) {
			gos.Add(go);
			comps.AddRange(go.components);
			foreach (Transform ch in go.transform.children) Collect(ch.gameObject, gos, comps);
		}

		// ---- triggers ----

		static void Triggers() {
			// Overlap is tested on world boxes, and edges that only touch do not count. No
			// Rigidbody2D is needed, unlike Unity, which sends trigger messages only when at least
			// one collider of the pair has a Rigidbody2D.
			List<Collider2D> cols = new List<Collider2D>();
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (c is Collider2D && ((Collider2D)c).enabled) cols.Add((Collider2D)c);
			}
			Dictionary<long, Collider2D[]> now = new Dictionary<long, Collider2D[]>();
			for (int i = 0; i < cols.Count; i++) {
				for (int j = i + 1; j < cols.Count; j++) {
					Collider2D a = cols[i], b = cols[j];
					if (ReferenceEquals(a.gameObject, b.gameObject) || !a.isTrigger && !b.isTrigger) continue;
					Rect ra = a.WorldBox(), rb = b.WorldBox();
					if (ra.xMin < rb.xMax && rb.xMin < ra.xMax && ra.yMin < rb.yMax && rb.yMin < ra.yMax) {
						if (a.id > b.id) { Collider2D t = a; a = b; b = t; }
						now[((long)a.id << 32) | (uint)b.id] = new[] { a, b };
					}
				}
			}
			foreach (KeyValuePair<long, Collider2D[]> kv in touching) {
				if (now.ContainsKey(kv.Key)) continue;
				Collider2D a = kv.Value[0], b = kv.Value[1];
				if (!a.destroyed && a.gameObject.activeInHierarchy) SendAll(a.gameObject, "OnTriggerExit2D", b);
				if (!b.destroyed && b.gameObject.activeInHierarchy) SendAll(b.gameObject, "OnTriggerExit2D", a);
			}
			Dictionary<long, Collider2D[]> old = touching;
			touching = now;
			foreach (KeyValuePair<long, Collider2D[]> kv in now) {
				if (old.ContainsKey(kv.Key)) continue;
				Collider2D a = kv.Value[0], b = kv.Value[1];
				if (!a.destroyed && a.gameObject.activeInHierarchy) SendAll(a.gameObject, "OnTriggerEnter2D", b);
				if (!b.destroyed && b.gameObject.activeInHierarchy) SendAll(b.gameObject, "OnTriggerEnter2D", a);
			}
		}

		// ---- instantiate ----

		internal static Object Clone(Object original, Action<Transform> place) {
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (src == null) {
				Object o = original.ShallowCopy();
				o.NewId();
				o.name = original.name + "(Clone)";
				return o;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(src, null, map);
			foreach (object k in map.Values) {
				if (k is Component && !IsEngineType(k.GetType())) RemapFields(k, k.GetType(), map, 0);
			}
			root.name = src.name + "(Clone)";
			if (place != null) place(root.transform);
			Refresh(root);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map) {
			GameObject go = new GameObject(src.name, false);
			go.layer = src.layer;
			go.active = src.active;
			map[src] = go;
			foreach (Component c in src.components) {
				// Every field, private and non-serialized ones included, keeps the source's value
				// or a copy of it. Unity copies only serialized fields and leaves the rest at
				// their initial values.
				Component k = (Component)c.ShallowCopy();
				k.NewId();
				k.gameObject = go;
				k.awoken = k.isOn = k.started = false;
				k.OnCloned();
				if (k is Transform) {
					go.transform = (Transform)k;
					go.transform.parentT = parent;
					if (!ReferenceEquals(parent, null)) parent.children.Add(go.transform);
				}
				go.components.Add(k);
				map[c] = k;
			}
			foreach (Transform ch in src.transform.children) CloneTree(ch.gameObject, go.transform, map);
			return go;
		}

		static void RemapFields(object obj, Type type, Dictionary<object, object> map, int depth) {
			for (Type t = type; t != null && t != typeof(object) && !IsEngineType(t); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly && t.IsValueType) continue;
					object v = f.GetValue(obj);
					object nv = Remap(v, map, depth);
					if (!ReferenceEquals(v, nv)) f.SetValue(obj, nv);
				}
			}
		}

		// Returns the value with references into the cloned tree re-pointed; arrays, lists and
		// serializable structs/classes are copied, as the engine's serializer would.
		static object Remap(object v, Dictionary<object, object> map, int depth) {
			if (v == null) return null;
			if (v is Object) { object c; return map.TryGetValue(v, out c) ? c : v; }
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || v is Delegate || depth > 6 || IsEngineType(t)) return v;
			if (v is Array) {
				Array a = (Array)((Array)v).Clone();
				Type et = t.GetElementType();
				if (a.Rank == 1 && !et.IsPrimitive && !et.IsEnum && et != typeof(string)) {
					for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map, depth + 1), i);
				}
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) list.Add(Remap(e, map, depth + 1));
				return list;
			}
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return v;
			if (t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false)) {
				object copy = t.IsValueType ? v : typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				RemapFields(copy, t, map, depth + 1);
				return copy;
			}
			return v;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 0.02f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}

	public static class Input {
		static Vector3 mouse;
		static bool held, prevHeld;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), prevKeys = new HashSet<KeyCode>();

		internal static void Snapshot() {
			prevHeld = held;
			held = Engine.mouseHeld;
			mouse = Engine.mousePosition;
			prevKeys = keys;
			keys = new HashSet<KeyCode>(Engine.keys);
		}

		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 exists here; any other button reads as never pressed, unlike Unity's right
		/// and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !prevHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && prevHeld; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !prevKeys.Contains(key); }
	}

	public enum KeyCode {
		None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow, RightArrow, LeftArrow
	}

	public sealed class AsyncOperation : YieldInstruction { }

	public static class Application {
		public static int loadedLevel { get; set; }
		public static int requestedLevel { get; set; } = -1;
		public static string openedURL { get; set; }
		public static bool hasQuit { get; set; }
		public static bool isPlaying { get { return true; } }
		/// <summary>
		/// Only records the index: unlike Unity, no scene is loaded and the objects stay.
		/// LoadLevelAsync, OpenURL and Quit likewise only record.
		/// </summary>
		public static void LoadLevel(int index) { requestedLevel = index; }
		public static AsyncOperation LoadLevelAsync(int index) { requestedLevel = index; return new AsyncOperation(); }
		public static void OpenURL(string url) { openedURL = url; }
		public static void Quit() { hasQuit = true; }
	}

	public static class Screen {
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// Host side: registers an asset for Load, taking its object tree out of the scene.
		public static void Register(string path, Object asset) {
			if (asset is GameObject) Engine.Asset((GameObject)asset);
			else if (asset is Component) Engine.Asset(((Component)asset).gameObject);
			assets[path] = asset;
		}
		public static Object Load(string path, Type type) {
			Object o;
			return assets.TryGetValue(path, out o) && type.IsInstanceOfType(o) ? o : null;
		}
	}

	public static class Random {
		static System.Random rng = new System.Random(12345);
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static float value { get { return (float)(rng.Next() / (double)(int.MaxValue - 1)); } }
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max) { return min >= max ? min : rng.Next(min, max); }
	}
}
