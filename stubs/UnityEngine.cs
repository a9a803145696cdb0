// A plain stand-in for the Unity engine (Unity 4 API): only the members the game's scripts call,
// plus the host-side calls in Engine. It is not the engine: there is no renderer, no collision
// detection and no scene files. It keeps a scene of GameObjects and runs their scripts frame by
// frame as the engine does (Awake, Start, a plain physics step, Update, coroutines and tweens,
// LateUpdate, then a pending level load).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// Each type here follows Unity's API only as far as the game's scripts use it, and where a
	/// member acts otherwise than Unity's, the comment at it says how.
	/// </summary>
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public Vector3 normalized
		{
			get { float m = (float)Math.Sqrt(x * x + y * y + z * z); return m > 1e-5f ? this * (1 / m) : new Vector3(0, 0, 0); }
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion Axis(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}
		// Degrees; the engine turns about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		public static Quaternion EulerAngles(float x, float y, float z)
		{
			const float toDegrees = (float)(180 / Math.PI);
			return Euler(x * toDegrees, y * toDegrees, z * toDegrees);
		}
		internal Quaternion Inverse() => new Quaternion(-x, -y, -z, w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * q.Inverse();
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }

		// As in the engine, a destroyed object compares equal to null.
		static bool Alive(Object o) => (object)o != null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!Alive(a) && !Alive(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o && this == o;
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject added in Engine.Tree(copy))
				Engine.Enter(added);
			foreach (GameObject added in Engine.Tree(copy))
				Engine.AwakeAll(added);
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject kept = target as GameObject ?? ((Component)target).gameObject;
			// Only this object is marked, so a later load here destroys its children, whereas
			// Unity keeps the whole hierarchy of the object it is given.
			kept.keptOnLoad = true;
		}

		public static Object FindObjectOfType(Type type) =>
			Engine.Live<Component>().FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			if (inScene) Engine.Enter(this);
		}

		public bool activeSelf => active;
		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// This only sets the flag; Unity also sends OnEnable or OnDisable, and Awake on first
		/// activation.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public Renderer renderer => GetComponent(typeof(Renderer)) as Renderer;

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake here waits for the next Engine.Frame, while Unity runs Awake inside
			// AddComponent when the object is active.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Rigidbody rigidbody => GetComponent(typeof(Rigidbody)) as Rigidbody;
		public AudioSource audio => GetComponent(typeof(AudioSource)) as AudioSource;
		public Animation animation => GetComponent(typeof(Animation)) as Animation;
		public Renderer renderer => GetComponent(typeof(Renderer)) as Renderer;
		public GUITexture guiTexture => GetComponent(typeof(GUITexture)) as GUITexture;

		internal virtual Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.awoken = copy.started = false;
			return copy;
		}

		public static void print(object message) => Debug.Log(message);

		/// <summary>
		/// Coroutines here stop only when their owner is destroyed; in Unity, deactivating the
		/// owner's GameObject stops them too.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
		public void StartCoroutine_Auto(IEnumerator routine) => Engine.Resume(this, routine);
		public void StartCoroutine(string methodName) =>
			Engine.Resume(this, (IEnumerator)Engine.Call(this, Engine.Method(GetType(), methodName)));
	}

	public class Transform : Component
	{
		Vector3 local;
		Quaternion localTurn = Quaternion.identity;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition { get => local; set => local = value; }
		public Vector3 position
		{
			// Parent scale is ignored in world positions here, while Unity applies the parent's
			// scale to the local position.
			get => up == null ? local : up.position + up.rotation * local;
			set => local = up == null ? value : up.rotation.Inverse() * (value - up.position);
		}
		public Quaternion rotation
		{
			get => up == null ? localTurn : up.rotation * localTurn;
			set => localTurn = up == null ? value : up.rotation.Inverse() * value;
		}
		public Vector3 forward => rotation * Vector3.forward;

		// Setting the parent keeps the world position and rotation, as the engine does.
		public Transform parent
		{
			get => up;
			set
			{
				Vector3 at = position;
				Quaternion turn = rotation;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = at;
				rotation = turn;
			}
		}

		internal void CopyPoseFrom(Transform other)
		{
			local = other.local;
			localTurn = other.localTurn;
			localScale = other.localScale;
		}
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public float drag;

		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force * (1 / mass); }

		// The plain physics step: move by the velocity, slow by the drag, and come to an exact stop.
		internal void Step(float dt)
		{
			// No gravity is applied here, unlike Unity, where a Rigidbody falls by default.
			transform.position = transform.position + velocity * dt;
			velocity = velocity * Math.Max(0, 1 - drag * dt);
			if (Math.Abs(velocity.x) + Math.Abs(velocity.y) + Math.Abs(velocity.z) < 0.05f)
				velocity = new Vector3(0, 0, 0);
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject { get; }
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public List<AudioClip> played { get; private set; } = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }

		internal override Component CopyTo(GameObject owner)
		{
			AudioSource copy = (AudioSource)base.CopyTo(owner);
			copy.played = new List<AudioClip>();
			return copy;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum WrapMode { Default, Loop }

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public readonly List<string> played = new List<string>();
		public void Play() { played.Add("default clip"); }
		public void Play(string animation) { played.Add(animation); }
	}

	public class Material : Object { }
	public class Texture2D : Object { }
	public class GUISkin : Object { }

	public class Renderer : Component
	{
		public Material material;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		/// <summary>
		/// Only pixelInset is tested here; Unity also offsets the texture's screen rectangle by its
		/// transform position.
		/// </summary>
		public bool HitTest(Vector3 screenPoint) => pixelInset.Contains(screenPoint);
	}

	public static class Input
	{
		public static Vector3 mousePosition => Engine.tapAt;
		public static bool GetMouseButtonUp(int button) => button == 0 && Engine.tapped;
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Unity smooths this value over recent frames; here it is just the last frame's deltaTime.
		/// </summary>
		public static float smoothDeltaTime => deltaTime;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed, settable width here; in Unity it is a read-only value taken from the actual
		/// screen.
		/// </summary>
		public static int width = 960;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the run, whereas Unity saves PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Gizmos
	{
		public static readonly List<string> drawn = new List<string>();
		public static void DrawIcon(Vector3 center, string name) { drawn.Add(name + " at " + center); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}

	/// <summary>The host side: what the engine itself does, for the example and the tests.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Func<float, bool>> tweens = new List<Func<float, bool>>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingLevel;
		internal static bool tapped;
		internal static Vector3 tapAt;
		static double now;

		/// <summary>An object outside the scene, for Instantiate to copy: it runs nothing and no tag finds it.</summary>
		public static GameObject Prefab(string name, string tag = "Untagged") => new GameObject(name, false) { tag = tag };

		/// <summary>The touch screen: a tap lifted at this point during the next frame.</summary>
		public static void Tap(Vector3 point) { tapped = true; tapAt = point; }

		/// <summary>Runs frames of dt seconds until the given time has passed.</summary>
		public static void Run(float seconds, float dt = 1 / 30f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
		}

		public static void Frame(float dt = 1 / 30f)
		{
			Time.deltaTime = dt;
			now += dt;
			StartAll();
			foreach (Rigidbody body in Live<Rigidbody>().ToList()) body.Step(dt);
			foreach (MonoBehaviour b in Running()) Call(b, "Update");
			foreach (var c in coroutines.ToList())
			{
				if (!coroutines.Remove(c)) continue;
				if (c.owner.destroyed) continue;
				if (now + 1e-6 < c.resumeAt) coroutines.Add(c); else Resume(c.owner, c.routine);
			}
			tweens.RemoveAll(tick => !tick(dt));
			foreach (MonoBehaviour b in Running()) Call(b, "LateUpdate");
			tapped = false;
			if (pendingLevel != null) Load(pendingLevel);
		}

		/// <summary>Loads a level at once: every object leaves but those kept by DontDestroyOnLoad.</summary>
		public static void Load(string level)
		{
			pendingLevel = null;
			foreach (GameObject gone in scene.Where(o => !o.keptOnLoad).ToList()) Destroy(gone);
			Application.loadedLevelName = level;
		}

		/// <summary>Clears the whole scene, kept objects too, with its coroutines, tweens and input.</summary>
		public static void Reset()
		{
			foreach (GameObject gone in scene.ToList()) Destroy(gone);
			coroutines.Clear();
			tweens.Clear();
			pendingLevel = null;
			tapped = false;
			Application.loadedLevelName = "";
		}

		static void Destroy(GameObject gone)
		{
			scene.Remove(gone);
			gone.destroyed = true;
			foreach (Component c in gone.components) c.destroyed = true;
		}

		// The components of type T on the active objects in the scene.
		internal static IEnumerable<T> Live<T>() => scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();
		static List<MonoBehaviour> Running() => Live<MonoBehaviour>().Where(b => b.started && b.enabled).ToList();

		internal static void Enter(GameObject added) { if (!scene.Contains(added)) scene.Add(added); }

		internal static IEnumerable<GameObject> Tree(GameObject root) =>
			new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : ""), false) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			if (parent != null) copy.transform.parent = parent;
			copy.transform.CopyPoseFrom(original.transform);
			foreach (Component c in original.components) copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in original.transform.children.ToList()) Copy(child.gameObject, copy.transform);
			return copy;
		}

		internal static void AwakeAll(GameObject o)
		{
			if (!o.activeInHierarchy || !scene.Contains(o)) return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		// Awake on behaviours of objects that are newly in the scene and active, then Start before their
		// first Update; a Start that spawns objects has theirs run in the same pass.
		static void StartAll()
		{
			for (bool any = true; any;)
			{
				any = false;
				foreach (GameObject o in scene.Where(o => o.activeInHierarchy).ToList()) AwakeAll(o);
				foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => !b.started && b.enabled).ToList())
				{
					any = b.started = true;
					Call(b, "Start");
				}
			}
		}

		// Runs a coroutine up to its next yield and keeps it until that wait is over.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			double wait = routine.Current is WaitForSeconds w ? w.seconds : 1e-5;
			coroutines.Add((owner, routine, now + wait));
		}

		// The engine finds its messages by name, public or private.
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods[(type, name)] = found;
		}

		static void Call(MonoBehaviour b, string message)
		{
			MethodInfo m = Method(b.GetType(), message);
			if (m != null) Call(b, m);
		}

		internal static object Call(MonoBehaviour b, MethodInfo m)
		{
			try { return m.Invoke(b, null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}
	}
}
