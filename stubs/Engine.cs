// Stand-in for the Unity engine's player loop: the frame loop that the host drives with a fixed
// time step, the messages it sends (Awake, OnEnable, Start, Update), coroutines, end-of-frame
// destruction and scene loading by the builders the host registers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float frameTime = 0.02f;
		public static int frameCount { get; private set; }
		internal static double time => frameCount * (double)frameTime;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Action> nextFrame = new List<Action>();
		internal static event Action update;
		internal static string pendingScene;
		internal static bool building;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>
		/// Replaces every object of the current scene with those the scene's builder makes; they wake
		/// once the builder is done, as a scene file's objects do.
		/// </summary>
		public static void LoadScene(string name) {
			if (!scenes.TryGetValue(name, out Action builder)) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (GameObject o in objects.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			Application.loadedLevelName = name;
			building = true;
			try { builder(); } finally { building = false; }
			foreach (GameObject o in objects.ToList()) if (o.activeInHierarchy) WakeAll(o);
		}

		public static void Step() {
			frameCount++;
			foreach (Action action in nextFrame.ToList()) {
				nextFrame.Remove(action);
				action();
			}
			List<MonoBehaviour> unstarted;
			while ((unstarted = Live().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in unstarted) {
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in Live().ToList()) if (b.started && IsLive(b)) Send(b, "Update");
			update?.Invoke();
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && !c.atEndOfFrame && frameCount >= c.resumeFrame && time >= c.resumeAt - 1e-5) c.Resume();
			foreach (Coroutine c in coroutines.ToList()) if (!c.done && c.atEndOfFrame) c.Resume();
			coroutines.RemoveAll(c => c.done);
			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Step();
		}

		/// <summary>Runs one frame in which the mouse button goes down on the target.</summary>
		public static void Click(GameObject target) {
			Input.clickTarget = target;
			Input.clickFrame = frameCount + 1;
			Step();
		}

		/// <summary>The first object of that name, active or not.</summary>
		public static GameObject FindAny(string name) => objects.FirstOrDefault(o => o.name == name);

		internal static void Wake(MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled) Send(b, "OnEnable");
		}

		static void WakeAll(GameObject o) {
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) Wake(b);
		}

		internal static void ActivationChanged(GameObject o, bool active) {
			if (active) {
				if (building) return;
				WakeAll(o);
			} else {
				foreach (Coroutine c in coroutines) if (c.owner.owner == o) c.done = true;
			}
			foreach (Transform child in o.transform.children.ToList())
				if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
		}

		static IEnumerable<MonoBehaviour> Live() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(IsLive);

		static bool IsLive(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		static void DestroyNow(Object o) {
			if (!o) return;
			o.destroyed = true;
			if (!(o is GameObject g)) return;
			foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Coroutine c in coroutines) if (c.owner.owner == g) c.done = true;
			objects.Remove(g);
			g.transform.parent = null;
		}

		/// <summary>Calls a message method, private or inherited, as Unity does; an exception ends only that call.</summary>
		static void Send(MonoBehaviour b, string message) {
			Type type = b.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method)) {
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
				messages[(type, message)] = method;
			}
			try {
				method?.Invoke(b, null);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
		}
	}
}
