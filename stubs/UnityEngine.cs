// Stand-in for the Unity engine, which can't be had here: only the members that src/ calls, doing
// what the engine does for these scripts. Host.cs is the part that runs them frame by frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// The engine removes the object at the end of the frame.
		public static void Destroy(Object obj)
		{
			Host.destroyed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public readonly Transform transform;

		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Host.scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Find(string name)
		{
			return Host.scene.Find(o => o.name == name);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Host.AddComponent(this, typeof(T));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Host.Say(message == null ? "Null" : message.ToString());
		}

		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
		}
	}

	public class Light : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject tagged = Host.scene.Find(o => o.tag == "MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Unlike Unity, which plays the clip, Play and Stop here only print a line to the host
		/// log.
		/// </summary>
		public void Play()
		{
			Host.Say("AudioSource " + gameObject.name + " plays");
		}

		public void Stop()
		{
			Host.Say("AudioSource " + gameObject.name + " stops");
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class MeshRenderer : Component
	{
	}

	public class Collider : Component
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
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

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public Vector3 normalized
		{
			get
			{
				float magnitude = (float)Math.Sqrt(x * x + y * y + z * z);
				return magnitude > 1e-5f ? this * (1 / magnitude) : zero;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Vector4 zero
		{
			get { return new Vector4(0, 0, 0, 0); }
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
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0, 0, 0, 1); }
		}

		// Turns about the up axis towards the forward's heading, then pitches to its slope; a zero
		// forward gives the identity.
		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) / 2;
			double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
			return new Quaternion(0, (float)Math.Sin(yaw), 0, (float)Math.Cos(yaw)) * new Quaternion((float)Math.Sin(pitch), 0, 0, (float)Math.Cos(pitch));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}
	}

	public static class Mathf
	{
		public static float InverseLerp(float a, float b, float value)
		{
			return a == b ? 0 : Math.Clamp((value - a) / (b - a), 0, 1);
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;

		public Vector3[] normals;

		public Vector4[] tangents;

		public int[] triangles;

		public Color[] colors;

		public Vector2[] uv;

		public Mesh()
		{
			Clear();
		}

		public void Clear()
		{
			vertices = new Vector3[0];
			normals = new Vector3[0];
			tangents = new Vector4[0];
			triangles = new int[0];
			colors = new Color[0];
			uv = new Vector2[0];
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public static class Resources
	{
		// Art lies as PNG files under Resources/ beside the build's output.
		public static Object Load(string path)
		{
			// Only a PNG file counts as found, and unlike Unity, whose loaded asset bears its file
			// name alone, this stub names the texture by the whole path, as in "MainMenu/bg".
			bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
			return found ? new Texture2D { name = path } : null;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, width, height);
		}
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyleState hover = new GUIStyleState();

		public GUIStyleState active = new GUIStyleState();
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image)
		{
			if (image == null)
			{
				Host.Say("warning: GUI.DrawTexture at " + position + " has no texture");
				return;
			}
			Host.draws.Add("DrawTexture " + image.name + " " + position);
		}

		// The first button of the frame that holds the click takes it, so no later one fires.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Texture2D background = style.normal.background;
			Host.draws.Add("Button " + (background == null ? "-" : background.name) + " " + position);
			if (Host.click == null || !position.Contains(Host.click.Value))
			{
				return false;
			}
			Host.click = null;
			return true;
		}

		public static void Box(Rect position, string text)
		{
			Host.draws.Add("Box " + position);
		}
	}

	/// <summary>
	/// Unlike Unity, where the display sets the size and scripts only read it, these are plain
	/// fields that the host and tests set, at 800x480 unless changed.
	/// </summary>
	public static class Screen
	{
		public static int width = 800;

		public static int height = 480;
	}

	public static class Time
	{
		public static float timeScale = 1;

		internal static float time;
	}

	public static class AudioListener
	{
		public static bool pause;

		public static float volume = 1;
	}

	/// <summary>
	/// Unlike Unity's full list, only None and Escape exist here, so "key" with any other name
	/// fails to parse.
	/// </summary>
	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	// A key press lasts one frame, so it is down and up in that frame.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.key == key;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Host.key == key;
		}
	}

	// Kept in memory and written as key=value lines on Save to the file the host names.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		static string file;

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : "";
		}

		public static void Save()
		{
			if (file != null)
			{
				File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
			}
		}

		internal static void Load(string path)
		{
			values.Clear();
			file = path;
			if (path != null && File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int split = line.IndexOf('=');
					values[line.Substring(0, split)] = line.Substring(split + 1);
				}
			}
		}
	}

	public static class Application
	{
		// The game's own identifier in the store, a player setting that the host sets.
		public static string bundleIdentifier = "";

		/// <summary>
		/// Unlike Unity, none of these loads a level, opens a page or quits: each only prints its
		/// line.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Host.Say("LoadLevel " + name);
		}

		public static void OpenURL(string url)
		{
			Host.Say("OpenURL " + url);
		}

		public static void Quit()
		{
			Host.Say("Quit");
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large = 0
	}

	public static class Handheld
	{
		/// <summary>
		/// The indicator isn't shown as on a device; both calls only print a line.
		/// </summary>
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			Host.Say("Handheld activity indicator style " + style);
		}

		public static void StartActivityIndicator()
		{
			Host.Say("Handheld activity indicator started");
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}
}
