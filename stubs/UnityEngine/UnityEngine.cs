// A plain stand-in for the Unity engine, not the engine: no scenes, rendering, sound or physics world,
// only the state that the game's scripts and the host's part (example/, tests/) read and write.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// Nothing is unloaded here, so every object already lives across levels.
		public static void DontDestroyOnLoad(Object target) { }

		public static void Destroy(Object obj)
		{
			// This removes a GameObject from the live list at once and does nothing for a
			// component. Unity defers destruction to the end of the frame and can also remove a
			// single component.
			GameObject.live.Remove(obj as GameObject);
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		private readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject()
		{
			live.Add(this);
			transform = AddComponent<Transform>();
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();

		public static GameObject FindGameObjectWithTag(string tag) => live.Find(obj => obj.tag == tag);

		public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);

		public T AddComponent<T>() where T : Component, new()
		{
			// The new script's Awake is not called here. Unity runs Awake as soon as a
			// MonoBehaviour is added to an active object.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// Calls the method of that name, private ones too, on each script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A name that no script defines is skipped silently. Unity's SendMessage by
				// default logs an error when there is no receiver.
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public sealed class HideInInspector : Attribute { }

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public void Translate(float x, float y, float z)
		{
			position += new Vector3(x, y, z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public float this[int index] => index == 0 ? x : index == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0) return target;
			return current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x; this.y = y;
		}
	}

	public static class Mathf
	{
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public float maxAngularVelocity = 7;
		public bool freezeRotation;
		public Vector3 angularVelocity;
		public Vector3 velocity;

		// One fixed step of 0.02 s on a body of unit inertia.
		public void AddTorque(float x, float y, float z)
		{
			if (freezeRotation) return;
			angularVelocity += new Vector3(x, y, z) * 0.02f;
			if (angularVelocity.magnitude > maxAngularVelocity)
				angularVelocity = angularVelocity * (maxAngularVelocity / angularVelocity.magnitude);
		}

		// An impulse on a body of unit mass.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += force;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; set; }
	}

	public class Collider : Component { }

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin; this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		// The nearest collider whose box, position ± localScale / 2, the ray crosses.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject obj in GameObject.live)
			{
				if (obj.GetComponent<Collider>() == null) continue;
				float enter = 0, exit = float.MaxValue;
				for (int axis = 0; axis < 3; axis++)
				{
					float origin = ray.origin[axis], direction = ray.direction[axis];
					float centre = obj.transform.position[axis], half = Math.Abs(obj.transform.localScale[axis]) / 2;
					if (direction == 0)
					{
						if (Math.Abs(origin - centre) > half) exit = -1;
						continue;
					}
					float near = (centre - half - origin) / direction, far = (centre + half - origin) / direction;
					enter = Math.Max(enter, Math.Min(near, far));
					exit = Math.Min(exit, Math.Max(near, far));
				}
				if (enter <= exit && enter < nearest)
				{
					nearest = enter;
					hitInfo.transform = obj.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		// Orthographic, looking along +z, 5 units from the screen's centre to its top edge.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unitsPerPixel = 5f / (Screen.height / 2f);
			Vector3 offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0) * unitsPerPixel;
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}

	public class Texture2D : Object { }

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop. In Unity it also turns false once a non-looping clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) { values[key] = value; }
		// Kept for the run only: there is nothing to write.
		public static void Save() { }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static bool fullScreen { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The new size applies at once. Unity changes the resolution only after the current
			// frame.
			Screen.width = width; Screen.height = height; fullScreen = fullscreen;
		}
	}

	public enum DeviceType { Handheld, Desktop }

	public static class SystemInfo
	{
		public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
	}

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// Set by the host for one frame: the touches, and the mouse buttons pressed in it.
		public static Touch[] touches { get; set; } = new Touch[0];
		public static bool[] mouseButtonsDown = new bool[3];
		public static Vector3 mousePosition { get; set; }
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButtonDown(int button) => mouseButtonsDown[button];
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName;
		/// <summary>
		/// This only records the name: no scene is loaded and no object is destroyed. Unity
		/// replaces the scene and destroys objects not kept by DontDestroyOnLoad.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}

	public static class QualitySettings
	{
		// The stand-in has a single quality level.
		public static int GetQualityLevel() => 0;
	}
}
