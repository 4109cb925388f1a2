// Plain stand-in for the Unity engine: only the types and members that the game's scripts use, and
// the engine's part that runs them (Engine.Frame, SendMessage, SceneManager). There is no renderer
// and no physics engine: the host sends OnTriggerEnter and OnCollisionStay itself, and sets input.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			GameObject.all.Remove(obj as GameObject);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Calls the method of that name, whatever its access, when this script has one.
		internal void Call(string method, object value)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class GameObject : Object
	{
		// The objects of the loaded scene, in the order they were made.
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				script.Call(methodName, value);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.Where(g => g.activeSelf && g.tag == tag).ToArray();
		}
	}

	// The engine's frame loop, which the host calls once for each frame of dt seconds.
	public static class Engine
	{
		public static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Each("Awake", s => !s.awoken && (s.awoken = true));
			Each("Start", s => s.awoken && !s.started && (s.started = true));
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate", s => s.started);
				foreach (GameObject g in GameObject.all.Where(g => g.activeSelf).ToArray())
					foreach (Rigidbody body in g.components.OfType<Rigidbody>())
						body.Step(Time.deltaTime);
			}
			Each("Update", s => s.started);
			Each("LateUpdate", s => s.started);
			Input.keysDown.Clear();
		}

		static void Each(string method, Func<MonoBehaviour, bool> due)
		{
			foreach (GameObject g in GameObject.all.ToArray())
				foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToArray())
					if (g.activeSelf && GameObject.all.Contains(g) && due(script))
						script.Call(method, null);
		}
	}

	public class Transform : Component
	{
		List<Transform> children = new List<Transform>();
		public Vector3 position { get; set; }
		public Vector3 eulerAngles { get; set; }

		public void Rotate(Vector3 angles)
		{
			eulerAngles += angles;
		}

		public void Rotate(float x, float y, float z)
		{
			Rotate(new Vector3(x, y, z));
		}

		public void SetParent(Transform parent)
		{
			parent.children.Add(this);
		}

		public Transform Find(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}

	public class RectTransform : Transform { }

	public class Rigidbody : Component
	{
		public float drag;
		Vector3 force, velocity;

		public void AddForce(Vector3 force)
		{
			this.force += force;
		}

		// Mass 1: the force of this step changes the velocity, drag slows it, and it moves the body.
		internal void Step(float dt)
		{
			velocity = (velocity + force * dt) * (1 / (1 + drag * dt));
			force = new Vector3();
			transform.position += velocity * dt;
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject { get; private set; }

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	// A blank placeholder for the game's art.
	public class Sprite : Object { }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString()
		{
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode { Escape }

	// The host sets the axes, the keys down in this frame, and the device's acceleration.
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 acceleration;
		public static Gyroscope gyro = new Gyroscope();

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public class Gyroscope
	{
		public bool enabled;
	}

	public static class SystemInfo
	{
		public static bool supportsGyroscope;
	}

	public enum RuntimePlatform { Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string dataPath = AppContext.BaseDirectory;
		static string persistent = Path.Combine(AppContext.BaseDirectory, "persistentData");

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(persistent); return persistent; }
			set { persistent = value; }
		}
	}

	// Kept as key=value lines in a file in persistentDataPath, so it lasts from one run to the next.
	public static class PlayerPrefs
	{
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Read()
		{
			return !File.Exists(FilePath) ? new Dictionary<string, int>()
				: File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	// Reads a "jar:file://ARCHIVE!/ENTRY" URL from that zip archive at once; bytes is empty when
	// there is no such entry.
	public class WWW
	{
		public bool isDone = true;
		public byte[] bytes = new byte[0];

		public WWW(string url)
		{
			string[] parts = url.Replace("jar:file://", "").Split("!/");
			if (!File.Exists(parts[0]))
				return;
			using (ZipArchive archive = ZipFile.OpenRead(parts[0]))
			{
				ZipArchiveEntry entry = archive.GetEntry(parts[1]);
				if (entry == null)
					return;
				MemoryStream memory = new MemoryStream();
				using (Stream stream = entry.Open())
					stream.CopyTo(memory);
				bytes = memory.ToArray();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The name of the scene last loaded, which the host builds.
		public static string loadedScene;

		public static void LoadScene(string sceneName)
		{
			GameObject.all.Clear();
			loadedScene = sceneName;
		}
	}
}
