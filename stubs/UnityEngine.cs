// Stand-in for the Unity engine (UnityEngine): the objects, components and services that the game's
// scripts call, called members only. Not Unity; the frame step that Unity runs is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool bDestroyed;
		internal bool bDestroyPending;

		// A destroyed object equals null and tests false, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool bANull = (object)a == null || a.bDestroyed;
			bool bBNull = (object)b == null || b.bDestroyed;
			return bANull || bBNull ? bANull && bBNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o == null ? bDestroyed : ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o) { if (o != null) Engine.Destroy(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			Transform t = o is Component ? ((Component)o).transform : ((GameObject)o).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.bPersistent = true;
		}

		// Clones a prefab (or any object) into the scene as "Name(Clone)", with new components of
		// the same types.
		public static Object Instantiate(Object original)
		{
			GameObject goSrc = original as GameObject;
			GameObject goNew = new GameObject(goSrc.name + "(Clone)");
			// Unity's Instantiate copies field values and child objects and accepts a component as
			// well; this one only adds new components of the same types with default values, adds
			// no children, and works only on a GameObject original.
			foreach (Component c in goSrc.listComp)
				if (!(c is Transform)) goNew.AddComponent(c.GetType());
			return goNew;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> listComp = new List<Component>();
		internal bool bPersistent;
		bool bActive = true;
		public Transform transform;

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool bInScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			listComp.Add(transform);
			if (bInScene) Engine.listObj.Add(this);
		}

		public bool activeSelf { get { return bActive; } }
		public bool activeInHierarchy { get { return bActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable and OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) { bActive = value; }

		public T GetComponent<T>() where T : class
		{
			return listComp.FirstOrDefault(c => c is T && !c.bDestroyed) as T;
		}
		public T[] GetComponents<T>() where T : class
		{
			return listComp.Where(c => c is T && !c.bDestroyed).Cast<T>().ToArray();
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		// Serialized string fields start as empty strings, as on a Unity scene object.
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			foreach (var f in type.GetFields(Engine.flags))
				if (f.FieldType == typeof(string) && f.GetValue(c) == null && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
					f.SetValue(c, "");
			listComp.Add(c);
			if (Engine.listObj.Contains(this)) Engine.listNew.Add(c);
			return c;
		}

		// Finds an active object by name.
		public static GameObject Find(string name)
		{
			// Unity's Find also accepts a slash-separated path; here the argument must equal the
			// object's own name.
			return Engine.listObj.FirstOrDefault(go => go.name == name && !go.bDestroyed && go.activeInHierarchy);
		}

		// Calls the method on every component that has it, private ones too.
		public void SendMessage(string methodName, object value = null)
		{
			// Unity logs an error when no component has the method; here nothing happens.
			object[] args = value == null ? new object[0] : new[] { value };
			foreach (Component c in listComp.ToArray())
			{
				var m = Engine.FindMethod(c.GetType(), methodName, args);
				if (m != null) m.Invoke(c, args);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field here; Unity calls OnEnable and OnDisable when enabled changes.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			object[] args = value == null ? new object[0] : new[] { value };
			return StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName, args).Invoke(this, args));
		}
		public void Invoke(string methodName, float time) { Engine.listInvoke.Add(Tuple.Create(this, methodName, Time.time + time)); }
	}

	public class Transform : Component
	{
		Transform tParent;
		internal List<Transform> listChild = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return tParent; }
			set
			{
				if (tParent != null) tParent.listChild.Remove(this);
				tParent = value;
				if (value != null) value.listChild.Add(this);
			}
		}
		public Vector3 position
		{
			get { return tParent == null ? localPosition : tParent.position + localPosition; }
			// Only positions are added here; Unity also applies the parents' rotation and scale.
			set { localPosition = tParent == null ? value : value - tParent.position; }
		}
		public Transform FindChild(string name) { return listChild.FirstOrDefault(t => t.gameObject.name == name && !t.bDestroyed); }
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float fUntil;
		internal Coroutine cWait;
		internal int iFrame;
		internal bool bDone;
	}

	public sealed class WaitForSeconds
	{
		internal float fSeconds;
		public WaitForSeconds(float seconds) { fSeconds = seconds; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// This value is fixed here, while Unity measures each frame; so one step is always 0.02 s,
		/// which the tests' "wait 0.02" relies on.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
	}

	// Kept in a file under Engine.strDataDir, so it survives a restart.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> dicData;
		static string strPath { get { return Path.Combine(Engine.strDataDir, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Data
		{
			get
			{
				if (dicData != null) return dicData;
				dicData = new Dictionary<string, object>();
				if (File.Exists(strPath))
					foreach (string[] s in File.ReadAllLines(strPath).Select(l => l.Split('\t')))
						dicData[s[0]] = s[1] == "I" ? int.Parse(s[2]) : s[1] == "F" ? float.Parse(s[2], CultureInfo.InvariantCulture) : (object)s[2];
				return dicData;
			}
		}
		internal static void Reload() { dicData = null; }

		public static int GetInt(string key, int defaultValue = 0) { object v; return Data.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return Data.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetInt(string key, int value) { Data[key] = value; }
		public static void SetFloat(string key, float value) { Data[key] = value; }
		public static void SetString(string key, string value) { Data[key] = value; }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { Data.Remove(key); }
		public static void DeleteAll() { Data.Clear(); }
		public static void Save()
		{
			Directory.CreateDirectory(Engine.strDataDir);
			File.WriteAllLines(strPath, Data.Select(kv => kv.Key + "\t" + (kv.Value is int ? "I" : kv.Value is float ? "F" : "S") + "\t"
				+ (kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : kv.Value)));
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object { }

	// Plays nothing: prints what it plays and stops.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying;
		public void Play() { isPlaying = true; Console.WriteLine("sound played: " + (clip ? clip.name : "(no clip)")); }
		public void Stop() { isPlaying = false; Console.WriteLine("sound stopped: " + (clip ? clip.name : "(no clip)")); }
	}

	// Loads from the Resources folder beside the program: .prefab (one component type a line, '#'
	// starts a comment), .ogg (a blank clip), anything else as a TextAsset.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string strDir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string strFile = Directory.Exists(strDir) ? Directory.GetFiles(strDir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (strFile == null) return null;
			string strName = Path.GetFileName(path);
			switch (Path.GetExtension(strFile))
			{
				case ".prefab":
					GameObject go = new GameObject(strName, false);
					foreach (string strType in File.ReadAllLines(strFile).Where(l => l.Trim() != "" && !l.StartsWith("#")))
						go.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(strType.Trim())).First(t => t != null));
					return go;
				case ".ogg":
					return new AudioClip { name = strName };
				default:
					return new TextAsset { name = strName, text = File.ReadAllText(strFile) };
			}
		}
		public static void UnloadUnusedAssets() { }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.strLoadLevel = name; }
		public static void OpenURL(string url) { Console.WriteLine("opened URL: " + url); }
		public static string temporaryCachePath
		{
			get { string s = Path.Combine(Engine.strDataDir, "cache"); Directory.CreateDirectory(s); return s; }
		}
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("vibration"); }
	}

	// Fetches file:// and http:// URLs at once; error is set when the fetch fails.
	public class WWW
	{
		public string url;
		public string error;
		public string text = "";
		public byte[] bytes = new byte[0];
		public bool isDone = true;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("file://")) bytes = File.ReadAllBytes(url.Substring(7));
				else using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) }) bytes = http.GetByteArrayAsync(url).Result;
				text = Encoding.UTF8.GetString(bytes);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}

	public class BoxCollider : Behaviour { }

	// Screen and world coordinates are the same here.
	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
}

namespace UnityEngine.SocialPlatforms
{
	// The namespace that the ad scripts import; nothing in it is called.
	public interface ISocialPlatform { }
}
