// Stand-in for the Unity engine (UnityEngine): not the engine, which is the host and is not rebuilt
// here. It holds the members the game's scripts call, kept plain, and the player loop (PlayerLoop)
// that example/ drives in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Like Unity's: a destroyed object reads as null.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (!a || !b) ? !a && !b : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			// Only GameObjects can be copied here: any other Object makes go null and the next
			// line throws, whereas Unity also instantiates a lone component or asset.
			return Instantiate(original, go.transform.position, go.transform.rotation);
		}

		/// <summary>A deep copy of a GameObject, its children and components, placed as given.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Components are copied field by field, so references between objects of the copy
			// still point into the original and arrays are shared, unlike Unity, which points
			// references inside the copied hierarchy at the copies.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Plain stand-in: the object goes at once, not at the end of the frame.</summary>
		public static void Destroy(Object obj) { DestroyImmediate(obj); }

		public static void DestroyImmediate(Object obj)
		{
			if (!obj) return;
			// No OnDisable or OnDestroy is sent to the scripts, unlike Unity, which calls them
			// when an object goes.
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyImmediate(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.parent = null;
				PlayerLoop.objects.Remove(go);
			}
			else if (obj is Component) ((Component)obj).gameObject.components.Remove((Component)obj);
		}

		/// <summary>
		/// A Component passed here is stored as null and so is never kept, unlike Unity, which
		/// keeps its GameObject; PlayerLoop.Reset also destroys kept objects, where Unity carries
		/// them into the next scene.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { PlayerLoop.kept.Add(target as GameObject); }

		public static Object FindObjectOfType(Type type)
		{
			// Only scripts on active objects are searched, so a type that is not a MonoBehaviour,
			// such as Renderer or Collider, gives null here, unlike Unity.
			return PlayerLoop.Behaviours().FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			PlayerLoop.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// No OnEnable or OnDisable is sent, unlike Unity; scripts that become active get Awake and
		/// Start at the next Frame.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake waits for the next PlayerLoop.Frame, unlike Unity, which calls it inside
			// AddComponent when the object is active.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Matches the whole name only; Unity also takes a path such as 'Parent/Child'.
		/// </summary>
		public static GameObject Find(string name) { return Live().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		static IEnumerable<GameObject> Live() { return PlayerLoop.objects.Where(g => g.activeInHierarchy); }

		public void SendMessage(string methodName) { Send(methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { Send(methodName, new[] { value }); }

		/// <summary>Calls the method on each script, private ones too; one without parameters takes a message with an argument.</summary>
		internal void Send(string methodName, object[] args)
		{
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
			{
				MethodInfo m = PlayerLoop.Method(b, methodName, args.Length) ?? (args.Length == 1 ? PlayerLoop.Method(b, methodName, 0) : null);
				if (m == null) continue;
				received = true;
				PlayerLoop.Invoke(b, m, m.GetParameters().Length == 0 ? null : args);
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			foreach (Component c in components) copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		internal virtual Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// Each transform keeps its own world position: moving a parent leaves its children where
		/// they were, unlike Unity, where children move with it.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartRoutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo(owner);
			b.awoken = b.started = false;
			return b;
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Material
	{
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string name, Color value) { colors[name] = value; }
		public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : Color.white; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component CopyTo(GameObject owner)
		{
			Renderer r = (Renderer)base.CopyTo(owner);
			r.material = new Material();
			foreach (KeyValuePair<string, Color> kv in material.colors) r.material.colors[kv.Key] = kv.Value;
			return r;
		}
	}

	/// <summary>Unity's part, played by the host: Awake, Start, Update, coroutines and LateUpdate, a frame at a time.</summary>
	public static class PlayerLoop
	{
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public float resume; }

		/// <summary>Real seconds a frame lasts; game time runs at that times Time.timeScale.</summary>
		public static float frameTime = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> kept = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();

		/// <summary>The scene's objects, shown or hidden, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>A new scene: every object, kept object, asset, coroutine and input of the last one is gone.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Object.DestroyImmediate(go);
			kept.Clear();
			routines.Clear();
			Resources.assets.Clear();
			Input.acceleration = Vector3.zero;
			Time.time = 0;
			Time.timeScale = 1;
		}

		/// <summary>One frame: Awake and Start for scripts that have not had them, Update, coroutines, LateUpdate.</summary>
		public static void Frame()
		{
			// This loop calls no FixedUpdate, OnEnable or OnDisable, unlike Unity's.
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			bool more = true;
			while (more)
			{
				more = false;
				foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken).ToArray())
				{
					more = b.awoken = true;
					Call(b, "Awake");
				}
				foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started && b.enabled).ToArray())
				{
					more = b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToArray()) if (Running(b)) Call(b, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (Time.time >= r.resume && !Step(r)) routines.Remove(r);
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToArray()) if (Running(b)) Call(b, "LateUpdate");
			Input.keysUp.Clear();
		}

		/// <summary>Frames until this much game time has passed.</summary>
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end) Frame();
		}

		internal static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
		}

		static bool Running(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>An engine message: scripts without the method are passed over.</summary>
		static void Call(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Method(b, message, args.Length);
			if (b && m != null) Invoke(b, m, args);
		}

		internal static void Call(GameObject go, string message, params object[] args)
		{
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Call(b, message, args);
		}

		internal static MethodInfo Method(MonoBehaviour b, string name, int parameters)
		{
			for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) return m;
			return null;
		}

		internal static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
		{
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		/// <summary>Like Unity, a coroutine runs to its first yield at once.</summary>
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			if (!r.steps.MoveNext()) return false;
			// Any yield other than WaitForSeconds, including a Coroutine from StartCoroutine, is
			// treated as a zero wait, unlike Unity, which waits for a yielded coroutine to finish.
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.resume = Time.time + (wait == null ? 0 : wait.seconds);
			return true;
		}
	}

	/// <summary>Typed values in memory, written to a plain text file on Save and read back on first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] f = line.Split('\t');
						if (f.Length == 3) values[f[1]] = f[0] == "int" ? (object)int.Parse(f[2]) : f[2];
					}
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { values = new Dictionary<string, object>(); }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(kv => (kv.Value is int ? "int" : "string") + "\t" + kv.Key + "\t" + kv.Value));
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }

		/// <summary>For the host: makes a prefab an asset under this path, out of the scene.</summary>
		public static void Add(string path, GameObject prefab)
		{
			Unlist(prefab.transform);
			assets[path] = prefab;
		}

		static void Unlist(Transform t)
		{
			PlayerLoop.objects.Remove(t.gameObject);
			foreach (Transform child in t.children) Unlist(child);
		}
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

	public static class Application
	{
		public static int loadedLevel;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>Scenes are the host's: this records the level and tells the objects kept across loads.</summary>
		public static void LoadLevel(int index)
		{
			// The current scene's objects stay and keep running, and no other scene is built,
			// unlike Unity, which replaces every object not kept.
			loadedLevel = index;
			Console.WriteLine("Application.LoadLevel(" + index + ")");
			foreach (GameObject go in PlayerLoop.kept.ToArray()) if (go) PlayerLoop.Call(go, "OnLevelWasLoaded", index);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit()");
			foreach (GameObject go in PlayerLoop.objects.ToArray()) PlayerLoop.Call(go, "OnApplicationQuit");
		}

		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL(" + url + ")"); }
	}

	public enum KeyCode { Escape }

	/// <summary>Answers what the host set for this frame.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		/// <summary>For the host: the key is released in the next frame.</summary>
		public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static float Round(float f) { return (float)Math.Round(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class HideInInspector : Attribute { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Math.Clamp(t, 0f, 1f); return a + (b - a) * t; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}
}
