// Stand-in for the Unity engine (its old 4.x scripting API): not the engine, only the members the
// game's scripts and its start call, doing what the scripts rely on. Engine is the part the start
// drives: it loads the scenes the start builds and runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 1f / 60;
		public static List<GameObject> objects = new List<GameObject>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool quit;
		internal static double time;
		internal static int frame;
		internal static bool building;
		internal static (string name, Action build)[] scenes;
		internal static int loaded, pending = -1;
		internal static Dictionary<Object, double> dying = new Dictionary<Object, double>();

		/// <summary>Loads scene 0 of these, in build order.</summary>
		public static void Start(params (string name, Action build)[] sceneList)
		{
			scenes = sceneList;
			quit = false;
			time = 0;
			Time.timeScale = 1;
			Application.LoadLevel(0);
			Load();
		}

		static void Load()
		{
			foreach (GameObject o in objects.ToArray()) Kill(o);
			objects.Clear();
			dying.Clear();
			loaded = pending;
			pending = -1;
			building = true;
			scenes[loaded].build();
			building = false;
			foreach (GameObject o in objects.ToArray()) Wake(o);
		}

		static MonoBehaviour[] Running()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();
		}

		static bool Alive(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>Runs one frame, the player's input handled after the Starts as the event
		/// system's Update would; true when it ended in loading a scene.</summary>
		public static bool Frame(Action input = null)
		{
			frame++;
			time += Time.deltaTime;
			MonoBehaviour[] run = Running();
			foreach (MonoBehaviour b in run.Where(b => !b.started && Alive(b))) { b.started = true; Call(b, "Start"); }
			if (input != null) input();
			foreach (MonoBehaviour b in run.Where(Alive)) Call(b, "Update");
			foreach (MonoBehaviour b in run.Where(Alive))
				foreach (Routine r in b.routines.ToArray())
					if (r.frame < frame && time >= r.until && b.routines.Contains(r)) r.Next(b);
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Running()) Call(b, "OnGUI");
			foreach (KeyValuePair<Object, double> d in dying.ToArray())
				if (d.Value <= time) { dying.Remove(d.Key); Kill(d.Key); }
			if (pending < 0) return false;
			Load();
			return true;
		}

		/// <summary>Runs OnDrawGizmos as the editor's scene view would.</summary>
		public static void DrawGizmos()
		{
			Gizmos.drawn.Clear();
			foreach (MonoBehaviour b in Running()) Call(b, "OnDrawGizmos");
		}

		internal static void Wake(GameObject o)
		{
			if (building || !o.activeInHierarchy) return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			foreach (Transform c in o.transform.children.ToArray()) Wake(c.gameObject);
		}

		internal static void Kill(Object x)
		{
			x.destroyed = true;
			GameObject o = x as GameObject;
			if (o == null) { ((Component)x).gameObject.components.Remove((Component)x); return; }
			objects.Remove(o);
			o.transform.parent = null;
			foreach (Component c in o.components) c.destroyed = true;
			o.Stop();
			foreach (Transform c in o.transform.children.ToArray()) Kill(c.gameObject);
		}

		static MethodInfo Method(object target, string name)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal static bool Call(object target, string name, params object[] args)
		{
			MethodInfo m = Method(target, name);
			if (m == null) return false;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		internal static IEnumerator Routine(object target, string name)
		{
			return (IEnumerator)Method(target, name).Invoke(target, null);
		}
	}

	internal class Routine
	{
		public IEnumerator body;
		public double until;
		public int frame;

		public void Next(MonoBehaviour owner)
		{
			frame = Engine.frame;
			bool more;
			try { more = body.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); more = false; }
			if (!more) { owner.routines.Remove(this); return; }
			WaitForSeconds w = body.Current as WaitForSeconds;
			until = Engine.time + (w == null ? 0 : w.seconds);
		}
	}

	public class Object
	{
		internal bool destroyed;
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void Destroy(Object obj, float t = 0)
		{
			if (obj && !Engine.dying.ContainsKey(obj)) Engine.dying[obj] = Engine.time + t;
		}

		/// <summary>Copies the object with its components and children into the scene, its
		/// references to parts of the original pointing at the copy.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, map);
			foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object v = f.GetValue(c) as Object;
						if (v != null && map.ContainsKey(v)) f.SetValue(c, map[v]);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject(o.name) { tag = o.tag };
			c.activeSelf = o.activeSelf;
			c.transform.parent = parent;
			c.transform.position = o.transform.position;
			c.transform.rotation = o.transform.rotation;
			map[o] = c;
			map[o.transform] = c.transform;
			foreach (Component k in o.components.Where(k => !(k is Transform)))
			{
				Component n = (Component)k.MemberwiseClone();
				n.gameObject = c;
				MonoBehaviour b = n as MonoBehaviour;
				if (b != null) { b.awoken = b.started = false; b.routines = new List<Routine>(); }
				c.components.Add(n);
				map[k] = n;
			}
			foreach (Transform t in o.transform.children) Copy(t.gameObject, c.transform, map);
			return c;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Engine.Wake(this); else Stop();
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform c in transform.children) c.gameObject.SetActiveRecursively(value);
			SetActive(value);
		}

		/// <summary>Ends the coroutines of this object and its children.</summary>
		internal void Stop()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>()) b.routines.Clear();
			foreach (Transform c in transform.children) c.gameObject.Stop();
		}

		/// <summary>
		/// Matches the whole name only, among active objects. Unity's Find also accepts a path with
		/// slashes through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray()) received |= Engine.Call(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Routine> routines = new List<Routine>();

		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			routines.Add(r);
			r.Next(this);
		}

		public void StartCoroutine(string methodName) { StartCoroutine(Engine.Routine(this, methodName)); }
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return up; }
			set { if (up != null) up.children.Remove(this); up = value; if (up != null) up.children.Add(this); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public void Translate(Vector3 v) { position = position + rotation * v; }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// Only SphereCollider components are hit, tested as spheres around the object's position.
		/// Unity tests every kind of collider and honours layers.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
				foreach (SphereCollider s in o.components.OfType<SphereCollider>())
				{
					Vector3 oc = o.transform.position - origin;
					float along = Vector3.Dot(oc, d);
					float off = Vector3.Dot(oc, oc) - along * along;
					if (off > s.radius * s.radius) continue;
					float t = along - (float)Math.Sqrt(s.radius * s.radius - off);
					if (t < 0) t = along + (float)Math.Sqrt(s.radius * s.radius - off);
					if (t >= 0 && t <= best) { best = t; hitInfo.transform = o.transform; }
				}
			return hitInfo.transform != null;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : new Vector3(); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		/// <summary>Turns current toward target by at most maxRadiansDelta, and its length toward
		/// target's by at most maxMagnitudeDelta.</summary>
		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			Vector3 a = current.normalized, b = target.normalized;
			double angle = Math.Acos(Math.Max(-1, Math.Min(1, Dot(a, b))));
			float length = current.magnitude + Math.Max(-maxMagnitudeDelta, Math.Min(maxMagnitudeDelta, target.magnitude - current.magnitude));
			// Turned in the plane of both; a target straight behind is reached by turning about up.
			Vector3 side = b - a * Dot(a, b);
			if (side.magnitude < 1e-6) side = Cross(up, a);
			double turn = Math.Min(maxRadiansDelta, angle);
			return (a * (float)Math.Cos(turn) + side.normalized * (float)Math.Sin(turn)).normalized * length;
		}

		public override string ToString() { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross(Vector3.up, f).normalized, u = Vector3.Cross(f, r);
			if (r.magnitude == 0) return identity;
			float trace = r.x + u.y + f.z;
			if (trace > 0)
			{
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z)
			{
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float k = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / k, (f.y + u.z) / k, k / 4, (r.y - u.x) / k);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { dot = -dot; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
			double ka = 1 - t, kb = t;
			if (dot < 0.9995)
			{
				double angle = Math.Acos(dot), s = Math.Sin(angle);
				ka = Math.Sin((1 - t) * angle) / s;
				kb = Math.Sin(t * angle) / s;
			}
			Quaternion q = new Quaternion((float)(ka * a.x + kb * b.x), (float)(ka * a.y + kb * b.y), (float)(ka * a.z + kb * b.z), (float)(ka * a.w + kb * b.w));
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 1/60 s times timeScale, unlike Unity, where deltaTime is the measured time of
		/// the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.Step * timeScale; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>Kept in a plain file, "key=value" a line, read and written on each call.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live in a text file named by PLAYERPREFS, else PlayerPrefs.txt, unlike Unity's own
		/// per-platform store.
		/// </summary>
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(Path)) return new Dictionary<string, int>();
			return File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(Path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.scenes[Engine.loaded].name; } }
		public static int loadedLevel { get { return Engine.loaded; } }

		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Engine.scenes.Length) Engine.pending = index;
			else Debug.LogError("Level " + index + " is not in the build");
		}

		public static void LoadLevel(string name)
		{
			int index = Array.FindIndex(Engine.scenes, s => s.name == name);
			if (index < 0) Debug.LogError("Level '" + name + "' is not in the build");
			else LoadLevel(index);
		}
		public static void Quit() { Engine.quit = true; }
		/// <summary>
		/// Prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public AudioClip lastShot;
		public int shots;

		/// <summary>
		/// isPlaying stays true until Stop, since clips here have no length. In Unity it turns
		/// false when the clip ends. Play on a disabled source leaves it false.
		/// </summary>
		public void Play() { isPlaying = enabled; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volume = 1) { lastShot = clip; shots++; }
	}

	public class Animation : Behaviour
	{
		public string playing;
		/// <summary>
		/// Only records the name, and playing never clears on its own. Unity's Animation runs the
		/// clip and ends it.
		/// </summary>
		public void Play(string animation) { playing = animation; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class GUI
	{
		public static List<Texture> drawn = new List<Texture>();
		public static void DrawTexture(Rect position, Texture image) { drawn.Add(image); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
	}

	public static class Gizmos
	{
		public static Color color;
		public static List<string> drawn = new List<string>();

		public static void DrawSphere(Vector3 center, float radius)
		{
			drawn.Add(string.Format("sphere at {0} radius {1} color ({2}, {3}, {4})", center, radius, color.r, color.g, color.b));
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080, unlike Unity, which reports the real screen.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, and AddComponent adds nothing else here. Unity adds the required
		/// components along with the script.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
