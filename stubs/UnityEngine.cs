// Stand-in for the Unity engine: only the members the game's scripts call, plus Engine, the host's
// part (frames, keys, scenes). It renders nothing and plays no sound; an AudioSource is only its switch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// What Unity's player loop does: Awake when a component is added; each frame Start once before a
	/// component's first Update, then Update, then the objects Destroy marked go (OnDestroy called).
	/// </summary>
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static IReadOnlyList<GameObject> Objects => objects;

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>The key is down during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				live.AddRange(go.GetComponents<MonoBehaviour>());
			}
			foreach (MonoBehaviour b in live)
			{
				if (started.Add(b))
				{
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in live)
			{
				// Update runs for every behaviour here even when enabled is false, unlike Unity,
				// which skips Start and Update on a disabled behaviour.
				Call(b, "Update");
			}
			foreach (GameObject go in doomed)
			{
				Remove(go);
			}
			doomed.Clear();
			keysDown.Clear();
		}

		internal static void Add(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Remove(GameObject go)
		{
			if (objects.Remove(go))
			{
				foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
				{
					Call(b, "OnDestroy");
					started.Remove(b);
				}
			}
		}

		/// <summary>Calls a message method, public or not; an exception is logged and play goes on.</summary>
		internal static void Call(MonoBehaviour b, string message)
		{
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try
			{
				method?.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}

	public class Object
	{
		public string name;

		/// <summary>The object goes at the end of the frame, as in Unity.</summary>
		public static void Destroy(Object obj)
		{
			// Only a GameObject is ever removed; destroying a component does nothing here, unlike
			// Unity, which removes that component.
			if (obj is GameObject go)
			{
				Engine.doomed.Add(go);
			}
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour b)
			{
				Engine.Call(b, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			T[] all = GetComponents<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localEulerAngles;

		public Vector3 right => Rotate(new Vector3(1, 0, 0));
		public Vector3 up => Rotate(new Vector3(0, 1, 0));

		// Unity's order: around z, then x, then y.
		Vector3 Rotate(Vector3 v)
		{
			double z = localEulerAngles.z * Math.PI / 180, x = localEulerAngles.x * Math.PI / 180, y = localEulerAngles.y * Math.PI / 180;
			double vx = v.x * Math.Cos(z) - v.y * Math.Sin(z), vy = v.x * Math.Sin(z) + v.y * Math.Cos(z), vz = v.z;
			double wy = vy * Math.Cos(x) - vz * Math.Sin(x), wz = vy * Math.Sin(x) + vz * Math.Cos(x);
			return new Vector3((float)(vx * Math.Cos(y) + wz * Math.Sin(y)), (float)wy, (float)(wz * Math.Cos(y) - vx * Math.Sin(y)));
		}
	}

	public class AudioSource : Behaviour
	{
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return Activator.CreateInstance<T>();
		}
	}

	public class Sprite : Object
	{
	}

	public class TextAsset : Object
	{
		public string text { get; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>t is clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1f);
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Atan2(float y, float x)
		{
			return (float)Math.Atan2(y, x);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>The max is excluded.</summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogFormat(string format, params object[] args)
		{
			Console.WriteLine(format, args);
		}
	}

	/// <summary>
	/// Keeps its values in PlayerPrefs.json beside the program, read at each get and written at each
	/// set, so they last from one run to the next.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");

		static Dictionary<string, JsonElement> Read()
		{
			return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : new Dictionary<string, JsonElement>();
		}

		/// <summary>
		/// Every set rereads and rewrites the whole file, so values reach disk at once, unlike
		/// Unity, which holds them in memory until PlayerPrefs.Save or quitting.
		/// </summary>
		static void Write(string key, object value)
		{
			Dictionary<string, JsonElement> values = Read();
			values[key] = JsonSerializer.SerializeToElement(value);
			File.WriteAllText(path, JsonSerializer.Serialize(values));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Read().TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Read().TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Write(key, value);
		}

		public static void SetString(string key, string value)
		{
			Write(key, value);
		}

		public static void DeleteAll()
		{
			File.WriteAllText(path, "{}");
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Environment.Exit(0);
		}
	}

	public enum KeyCode
	{
		F1, F2, F3, F4, F5, F6, F7
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		/// <summary>
		/// The text is dropped, unlike Unity's attribute, which keeps it in its tooltip field.
		/// </summary>
		public TooltipAttribute(string tooltip)
		{
		}
	}

	public static class Resources
	{
		/// <summary>Resources/NAME.json beside the program, or null when there is none.</summary>
		public static T Load<T>(string name) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", name + ".json");
			// Only a TextAsset can come back, so any other asset type gives null even when the
			// file exists, unlike Unity, which loads any asset kept under Resources.
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>Each public field named in the JSON is overwritten; the others stay.</summary>
		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			foreach (JsonProperty p in JsonDocument.Parse(json).RootElement.EnumerateObject())
			{
				FieldInfo field = objectToOverwrite.GetType().GetField(p.Name);
				field?.SetValue(objectToOverwrite, p.Value.Deserialize(field.FieldType, options));
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			calls.Add(call);
		}

		public void RemoveListener(UnityAction<T0> call)
		{
			calls.Remove(call);
		}

		/// <summary>Every listener runs at once, in the order added.</summary>
		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in calls.ToArray())
			{
				call(arg0);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Destroys every object, then runs the scene's builder that the host registered.</summary>
		public static void LoadScene(string sceneName)
		{
			Debug.Log("Loading scene " + sceneName);
			foreach (GameObject go in new List<GameObject>(Engine.Objects))
			{
				Engine.Remove(go);
			}
			Engine.doomed.Clear();
			// The new scene is built before this returns, unlike Unity, where LoadScene completes
			// in the next frame; an unregistered name throws KeyNotFoundException.
			Engine.scenes[sceneName]();
		}
	}
}
