// Stand-in for the Unity engine (UnityEngine): objects, components, messages, coroutines, input,
// scene loading, PlayerPrefs and the small value types the scripts use. Nothing is drawn; the frame
// loop itself is in Engine.cs and is driven by the host (player/).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) {
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) {
			if (obj) Engine.destroyQueue.Add(obj);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour && activeInHierarchy && !Engine.building) Engine.Wake(behaviour);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T[] GetComponentsInChildren<T>() {
			var found = new List<T>(components.OfType<T>());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object {
		internal GameObject owner;
		// A destroyed component's object can no longer be reached, as in Unity.
		public GameObject gameObject { get => destroyed ? throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.") : owner; internal set { owner = value; name = value.name; } }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		/// <summary>
		/// A plain field holding world coordinates, so moving a parent does not move its children
		/// here. Unity's Transform.position follows the parent.
		/// </summary>
		public Vector3 position;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		/// <summary>
		/// Matches only a direct child's exact name; Unity's Transform.Find also accepts paths such
		/// as a/b.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var coroutine = new Coroutine(this, routine);
			Engine.coroutines.Add(coroutine);
			coroutine.Resume();
			return coroutine;
		}
	}

	public class MissingReferenceException : Exception {
		public MissingReferenceException(string message) : base(message) { }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done, atEndOfFrame;
		internal double resumeAt;
		internal int resumeFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal void Resume() {
			try {
				if (!routine.MoveNext()) { done = true; return; }
			} catch (Exception e) {
				Debug.LogException(e);
				done = true;
				return;
			}
			atEndOfFrame = routine.Current is WaitForEndOfFrame;
			resumeAt = routine.Current is WaitForSeconds wait ? Engine.time + wait.seconds : 0;
			resumeFrame = Engine.frameCount + 1;
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 every frame here; in Unity, deltaTime is the measured length of the last
		/// frame.
		/// </summary>
		public static float deltaTime => Engine.frameTime;
	}

	public enum TouchPhase { Began }

	public struct Touch {
		public TouchPhase phase;
	}

	public static class Input {
		internal static int clickFrame = -1;
		internal static GameObject clickTarget;

		public static int touchCount => 0;
		public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.frameCount == clickFrame;
	}

	public enum RuntimePlatform { LinuxPlayer }

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Always LinuxPlayer here, unlike Unity, which reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	/// <summary>
	/// Holds only ints, in memory for this run; Unity's PlayerPrefs persist across runs.
	/// </summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")"); }
	}

	public static class Random {
		/// <summary>
		/// Seeded with 0, so every run gives the same sequence; Unity seeds its generator
		/// differently on each start.
		/// </summary>
		internal static System.Random generator = new System.Random(0);
		public static int Range(int min, int max) => generator.Next(min, max);
		/// <summary>
		/// NextDouble never returns 1, whereas Unity's Random.value can.
		/// </summary>
		public static float value => (float)generator.NextDouble();
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 one => new Vector2(1, 1);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	/// <summary>A named blank placeholder for an image.</summary>
	public class Texture : Object {
		public Texture(string name) { this.name = name; }
	}

	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
		public bool updateRotation = true;
		// No path finding here: the agent steers straight at its destination.
		public Vector3 steeringTarget => destination;
	}

	public static class Social {
		public static SocialPlatforms.ISocialPlatform Active { get; set; }
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ISocialPlatform {
		ILocalUser localUser { get; }
	}

	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
	}
}
