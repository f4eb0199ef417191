// Stand-in for the Unity engine, which can't be had here: the host's side of it, not a part of the engine's
// own API. The host registers the levels, loads one and runs frames with the keys held in each; this runs
// the scripts' messages in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		/// <summary>The builders of the levels, by the names that Application.LoadLevel takes.</summary>
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<(string kind, string image, Rect rect)> drawn = new List<(string, string, Rect)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>(), kept = new HashSet<GameObject>();
		internal static string levelToLoad;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The active objects of the level.</summary>
		public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy);

		/// <summary>Starts afresh with the named level: nothing else is kept, and time runs at scale 1.</summary>
		public static void Load(string level) {
			objects.Clear();
			destroyed.Clear();
			kept.Clear();
			touching.Clear();
			drawn.Clear();
			levelToLoad = null;
			Time.timeScale = 1;
			Time.time = 0;
			Input.held.Clear();
			levels[level]();
		}

		/// <summary>Takes an object and its children out of the level: only its copies act.</summary>
		public static GameObject Prefab(GameObject original) {
			TakeOut(original);
			return original;
		}

		/// <summary>One frame with the given keys held and, if given, a left click at a screen pixel.</summary>
		public static void Frame(float seconds, IEnumerable<KeyCode> keys, (float x, float y)? click = null) {
			Input.heldBefore = Input.held;
			Input.held = new HashSet<KeyCode>(keys);
			if (click != null) Input.held.Add(KeyCode.Mouse0);
			GUI.click = click;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;

			List<MonoBehaviour> fresh = Behaviours().Where(b => !b.started).ToList();
			foreach (MonoBehaviour b in fresh.Where(b => !b.awoken)) {
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (MonoBehaviour b in fresh) {
				b.started = true;
				Send(b, "Start");
			}
			Triggers();
			foreach (MonoBehaviour b in Started()) Send(b, "Update");
			foreach (MonoBehaviour b in Behaviours()) {
				foreach (var waiting in b.routines.ToList()) {
					if (Time.time < waiting.resumeAt) continue;
					b.routines.Remove(waiting);
					b.StartCoroutine(waiting.routine);
				}
			}
			GUI.matrix = Matrix4x4.identity;
			drawn.Clear();
			foreach (MonoBehaviour b in Started()) Send(b, "OnGUI");

			foreach (GameObject gameObject in destroyed) TakeOut(gameObject);
			destroyed.Clear();
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				objects.RemoveAll(o => !kept.Contains(Root(o.transform).gameObject));
				levels[level]();
			}
		}

		/// <summary>Enter on the first frame two colliders overlap, Stay on each frame after, to the scripts of both.</summary>
		static void Triggers() {
			List<Collider> colliders = Objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
					now.Add((a, b));
					foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, message, b);
					foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, message, a);
				}
			}
			touching = now;
		}

		static List<MonoBehaviour> Behaviours() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static List<MonoBehaviour> Started() => Behaviours().Where(b => b.started).ToList();

		static void TakeOut(GameObject gameObject) {
			foreach (Transform t in Tree(gameObject.transform)) objects.Remove(t.gameObject);
		}

		static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.SelectMany(Tree));

		static Transform Root(Transform t) => t.parent == null ? t : Root(t.parent);

		/// <summary>Calls a script's message by name, if it has one, as the engine does.</summary>
		internal static void Send(MonoBehaviour script, string name, params object[] args) {
			if (!messages.TryGetValue((script.GetType(), name), out MethodInfo method)) {
				method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				messages[(script.GetType(), name)] = method;
			}
			if (method == null) return;
			Guard(() => {
				if (method.Invoke(script, args) is IEnumerator routine) script.StartCoroutine(routine);
			});
		}

		/// <summary>An error in a script is reported and the frame goes on, as in the engine.</summary>
		internal static void Guard(Action action) {
			try {
				action();
			} catch (Exception e) {
				Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e);
			}
		}
	}
}
