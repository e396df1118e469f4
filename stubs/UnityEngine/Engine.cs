/*
 * Engine stand-in: the host's side of the engine. It keeps the loaded objects, calls the lifecycle
 * messages by reflection, runs invokes and coroutines, destroys at the end of a frame and switches
 * scenes through builders that the host registers. A frame is 1/30 of a game second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float frameTime = 1f / 30f;
		public static TextWriter output = Console.Out;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static int frame;
		public static float time => frame * frameTime;
		public static bool quit;

		internal class Call { public MonoBehaviour target; public string method; public float time; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator it; public int frame; public float until; public AsyncOperation op; }

		/// <summary>The loaded objects, in the order they were made.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static bool loading = true;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Drops every object, call and setting, ready to build prefabs and load a first scene.</summary>
		public static void Reset() {
			foreach (GameObject go in objects.Concat(doomed).ToArray()) Kill(go);
			objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); loads.Clear(); scenes.Clear();
			Resources.assets.Clear();
			frame = 0; quit = false; loading = true;
			Input.Clear();
			PlayerPrefs.Reload();
			Screen.width = 1920; Screen.height = 1080;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevelName = null;
			SystemInfo.deviceModel = "PC";
			Random.InitState(Environment.TickCount);
		}

		/// <summary>Takes a built hierarchy out of the scene: a prefab or another asset.</summary>
		public static GameObject Asset(GameObject root) {
			foreach (GameObject go in Tree(root)) {
				go.asset = true;
				objects.Remove(go);
			}
			return root;
		}

		/// <summary>Destroys what is not kept, builds the named scene and wakes its active objects.</summary>
		public static void Load(string scene) {
			foreach (GameObject go in objects.ToArray()) {
				if (!Root(go).kept) Kill(go);
			}
			Application.loadedLevelName = scene;
			Debug.Log("scene " + scene);
			loading = true;
			scenes[scene]();
			loading = false;
			foreach (GameObject go in objects.ToArray()) {
				if (go.activeInHierarchy) Enable(go);
			}
		}

		/// <summary>One frame: Start, Update, due invokes and coroutines, then destroys and scene loads.</summary>
		public static void Frame() {
			Input.Next();
			foreach (Component c in Live()) {
				if (!c.started) {
					c.started = true;
					Send(c, "Start");
				}
			}
			foreach (Component c in Live()) {
				if (c.started) Send(c, "Update");
			}
			for (Call call; (call = invokes.Where(i => i.time <= time + 0.0001f).OrderBy(i => i.time).FirstOrDefault()) != null; ) {
				invokes.Remove(call);
				if (call.target) Send(call.target, call.method);
			}
			foreach (Routine r in routines.ToArray()) {
				routines.Remove(r);
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) continue;
				bool ready = r.op != null ? r.op.isDone : r.until > 0 ? time >= r.until - 0.0001f : frame > r.frame;
				if (ready) Step(r);
				else routines.Add(r);
			}
			foreach (GameObject go in doomed.ToArray()) {
				go.transform.parent?.children.Remove(go.transform);
				foreach (GameObject child in Tree(go)) Kill(child);
			}
			doomed.Clear();
			foreach (AsyncOperation op in loads.ToArray()) {
				if (op.progress < 0.9f) {
					op.progress = 0.9f;
				} else if (op.allowSceneActivation) {
					loads.Remove(op);
					Load(op.scene);
					op.progress = 1;
					op.isDone = true;
				}
			}
			frame++;
		}

		/// <summary>Active, enabled components of the loaded objects, in load order.</summary>
		static IEnumerable<Component> Live() {
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component c in go.components.ToArray()) {
					if (!go.destroyed && go.activeInHierarchy && c is Behaviour b && b.enabled && c.awoken) yield return c;
				}
			}
		}

		/// <summary>The object and its descendants, parents first.</summary>
		public static IEnumerable<GameObject> Tree(GameObject root) =>
			new[] { root }.Concat(root.transform.children.ToArray().SelectMany(t => Tree(t.gameObject)));

		static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);

		static void Kill(GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
		}

		internal static Component Attach(GameObject go, Component c) {
			c.owner = go;
			go.components.Add(c);
			if (go.transform != null && !loading && !go.asset && go.activeInHierarchy) Enable(go);
			return c;
		}

		/// <summary>Applies a change and sends Awake, OnEnable and OnDisable where activeInHierarchy changed.</summary>
		internal static void Change(GameObject root, Action change) {
			GameObject[] tree = Tree(root).ToArray();
			bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < tree.Length; i++) {
				GameObject go = tree[i];
				if (loading || go.asset || go.destroyed || go.activeInHierarchy == before[i]) continue;
				if (go.activeInHierarchy) {
					Enable(go);
				} else {
					foreach (Component c in go.components.ToArray()) {
						if (c.on) {
							c.on = false;
							Send(c, "OnDisable");
						}
					}
				}
			}
		}

		static void Enable(GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				if (!c.awoken) {
					c.awoken = true;
					Send(c, "Awake");
				}
				if (!c.on && go.activeInHierarchy && !go.destroyed) {
					c.on = true;
					Send(c, "OnEnable");
				}
			}
		}

		/// <summary>Deep copy named "(Clone)"; references inside the copied hierarchy point at the copy.</summary>
		internal static GameObject Clone(GameObject original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is GameObject) continue;
				foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					object value = f.GetValue(pair.Key);
					f.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value);
				}
			}
			loading = wasLoading;
			if (!loading) {
				foreach (GameObject go in Tree(copy)) {
					if (go.activeInHierarchy) Enable(go);
				}
			}
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components.Skip(1)) map[c] = Attach(copy, (Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Calls a component's own method of that name, with the value when it takes one.</summary>
		internal static bool Send(Component c, string name, object value = null) {
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m)) {
				m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
				methods[(type, name)] = m;
			}
			if (m == null) return false;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.Log("exception in " + type.Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		/// <summary>Runs a coroutine up to its next yield and notes what it waits for.</summary>
		internal static void Step(Routine r) {
			try {
				if (!r.it.MoveNext()) return;
			} catch (Exception e) {
				Debug.Log("exception in " + r.owner.GetType().Name + " coroutine: " + e);
				return;
			}
			r.op = r.it.Current as AsyncOperation;
			r.until = r.it.Current is WaitForSeconds w ? time + w.seconds : 0;
			r.frame = frame;
			routines.Add(r);
		}
	}
}
