// Stand-in for the Unity engine (not the engine): the player loop, the scene and the calls that the
// example host makes in place of the engine's scene files and window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// One item drawn in a frame: a GUI call with its rect in screen pixels, or a debug line.
	/// </summary>
	public class Drawn {
		public string kind, text;
		public Rect rect;
		public float alpha, angle;
		public int depth;
		public Vector3 from, to;
		public Color color;
	}

	public static class Host {
		public const float step = 0.02f;
		internal static double time;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Timer> timers = new List<Timer>();
		static readonly List<Component> pending = new List<Component>();
		static readonly Dictionary<MonoBehaviour, int> depths = new Dictionary<MonoBehaviour, int>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading;
		internal static object levelRequest;
		internal static bool quitRequest;

		/// <summary>
		/// What the last frame drew.
		/// </summary>
		public static readonly List<Drawn> drawn = new List<Drawn>();

		/// <summary>
		/// Hears Application.LoadLevel (a name or an index) and Application.Quit, after the frame.
		/// </summary>
		public static Action<object> onLoadLevel;
		public static Action onQuit;

		internal class Timer {
			public MonoBehaviour owner;
			public double due;
			public string name;
			public IEnumerator routine;
		}

		/// <summary>
		/// Empties the scene, runs the builder, then wakes what it made, as loading a scene does.
		/// </summary>
		public static void Load(Action build) {
			foreach (GameObject g in objects.ToArray()) Kill(g);
			objects.Clear(); timers.Clear(); destroyQueue.Clear(); depths.Clear(); pending.Clear();
			levelRequest = null;
			loading = true;
			try { build(); } finally { loading = false; }
			foreach (Component c in pending.ToArray())
				if (c.gameObject.inScene) Wake(c);
		}

		/// <summary>
		/// Keeps an object and its children out of the scene until they are instantiated.
		/// </summary>
		public static void Prefab(GameObject go) {
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
		}

		public static void AddResource(string name, GameObject prefab) {
			Prefab(prefab);
			resources[name] = prefab;
		}

		internal static Object Resource(string name) {
			Object found;
			return resources.TryGetValue(name, out found) ? found : null;
		}

		public static IEnumerable<GameObject> Objects() { return objects.Where(g => g.activeInHierarchy); }

		/// <summary>
		/// Runs one frame of 0.02 s with the mouse (pixels from the bottom-left), the buttons held
		/// (bit 0 left, 1 right, 2 middle) and the key pressed in it.
		/// </summary>
		public static void Frame(Vector2 mouse, int buttons, string key) {
			time += step;
			drawn.Clear();
			Input.Next(mouse, buttons, key);
			for (List<MonoBehaviour> todo; (todo = Live().Where(b => !b.started).ToList()).Count > 0;)
				foreach (MonoBehaviour b in todo) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Live().Where(b => b.started).ToList()) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in Live().Where(b => b.started).ToList()) Call(b, "Update");
			for (Timer t; (t = timers.Where(x => x.due <= time + 1e-9).OrderBy(x => x.due).FirstOrDefault()) != null;) {
				timers.Remove(t);
				if (!t.owner) continue;
				if (t.routine == null) Call(t.owner, t.name);
				else Step(t);
			}
			// Lower depths are on top, so they meet the click first.
			foreach (MonoBehaviour b in Live().Where(b => b.started).OrderBy(b => depths.TryGetValue(b, out int d) ? d : 0).ToList()) {
				GUI.Reset();
				if (Call(b, "OnGUI")) depths[b] = GUI.depth;
			}
			foreach (Object o in destroyQueue.ToArray()) {
				if (o is GameObject g) Kill(g);
				else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			destroyQueue.Clear();
			if (quitRequest) { quitRequest = false; onQuit?.Invoke(); }
			else if (levelRequest != null) { object level = levelRequest; levelRequest = null; onLoadLevel?.Invoke(level); }
		}

		static IEnumerable<MonoBehaviour> Live() {
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour b && b.enabled && b) yield return b;
		}

		static void Kill(GameObject g) {
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			objects.Remove(g);
		}

		internal static void Added(Component c) {
			if (!(c is MonoBehaviour)) return;
			if (loading) pending.Add(c);
			else if (c.gameObject.inScene) Wake(c);
		}

		static void Wake(Component c) {
			Fill(c);
			Call(c, "Awake");
		}

		/// <summary>
		/// Gives serialized fields left null the values the engine's loader gives them: an empty
		/// text, an empty array, a new instance of a serializable class.
		/// </summary>
		static void Fill(object o) {
			for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
					Type ft = f.FieldType;
					object v = f.GetValue(o);
					if (v == null) {
						if (ft == typeof(string)) v = string.Empty;
						else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
						else if (Plain(ft)) v = Activator.CreateInstance(ft, true);
						f.SetValue(o, v);
					}
					if (v != null && Plain(ft)) Fill(v);
					if (v is Array a && Plain(ft.GetElementType()))
						for (int i = 0; i < a.Length; i++) {
							if (a.GetValue(i) == null) a.SetValue(Activator.CreateInstance(ft.GetElementType(), true), i);
							Fill(a.GetValue(i));
						}
				}
		}

		static bool Plain(Type t) {
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(string).Assembly;
		}

		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = Copy(source, null, map);
			root.name = source.name + "(Clone)";
			root.transform.localPosition = position;
			root.transform.localRotation = rotation;
			// References inside the copy point at the copy's own parts.
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != null; t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (f.GetValue(c) is Object r && map.TryGetValue(r, out Object mine)) f.SetValue(c, mine);
			foreach (Object o in map.Values.ToArray())
				if (o is Component c) Added(c);
			return root;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(source.name) { tag = source.tag };
			go.SetActive(source.activeSelf);
			Transform t = go.transform;
			map[source] = go;
			map[source.transform] = t;
			t.parent = parent;
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform)) {
					Component k = (Component)c.CloneRaw();
					k.gameObject = go;
					go.components.Add(k);
					map[c] = k;
				}
			foreach (Transform child in source.transform.children) Copy(child.gameObject, t, map);
			return go;
		}

		internal static void Step(Timer t) {
			bool more;
			try { more = t.routine.MoveNext(); }
			catch (Exception e) { Report(e, t.owner.GetType().Name + "." + t.name); return; }
			if (!more) return;
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.due = time + (wait != null ? wait.seconds : step / 2);
			timers.Add(t);
		}

		/// <summary>
		/// The method of that name, private ones too, taking no argument or only optional ones.
		/// </summary>
		internal static MethodInfo Find(Type type, string name) {
			MethodInfo found;
			if (!methods.TryGetValue((type, name), out found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().All(p => p.IsOptional))
						.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				methods[(type, name)] = found;
			}
			return found;
		}

		internal static object Run(MethodInfo m, object target) {
			if (m == null) return null;
			try { return m.Invoke(target, m.GetParameters().Select(p => p.DefaultValue).ToArray()); }
			catch (TargetInvocationException e) { Report(e.InnerException, m.DeclaringType.Name + "." + m.Name); return null; }
		}

		internal static bool Call(object target, string name) {
			MethodInfo m = Find(target.GetType(), name);
			Run(m, target);
			return m != null;
		}

		static void Report(Exception e, string where) {
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + where + ")");
		}
	}
}
