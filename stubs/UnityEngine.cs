// Plain stand-in for the Unity engine, which cannot run here: only the members that src/ and example/ call, and the engine's frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference gives false here; Unity's operator also gives false for an object
		/// that has been destroyed.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component) original).gameObject;
			GameObject copy = new GameObject(source.name);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component part in source.components)
			{
				// Copies each component shallowly, and the copy gets a fresh Transform; child
				// objects are not copied, whereas Unity's Instantiate copies the whole hierarchy.
				Component clone = (Component) part.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component) original)];
		}

		public static void Destroy(Object obj, float t = 0)
		{
			// Takes only a GameObject, so a component passed here fails the cast, while Unity's
			// Destroy also removes single components.
			Engine.doomed[(GameObject) obj] = Time.time + t;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.scene.ToArray().SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T part = new T();
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Transform root
		{
			get { return parent == null ? this : parent.root; }
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class Light : Behaviour { }

	public class Collider : Component { }

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		// A blank placeholder of the given size.
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude < explosionRadius)
				velocity = velocity + away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius) / mass);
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

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public float magnitude
		{
			get { return (float) System.Math.Sqrt(Dot(this, this)); }
		}

		public Vector3 normalized
		{
			get { return magnitude > 0 ? this * (1 / magnitude) : this; }
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float k)
		{
			return new Vector3(a.x * k, a.y * k, a.z * k);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity
		{
			get { return new Quaternion { w = 1 }; }
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 from = fromDirection.normalized;
			Vector3 axis = Vector3.Cross(from, toDirection.normalized);
			float w = 1 + Vector3.Dot(from, toDirection.normalized);
			// Opposite directions: half a turn about any axis square to them.
			if (w < 1e-6f)
			{
				axis = Vector3.Cross(from, System.Math.Abs(from.x) < 0.9f ? new Vector3(1, 0, 0) : new Vector3(0, 1, 0)).normalized;
				w = 0;
			}
			float length = (float) System.Math.Sqrt(Vector3.Dot(axis, axis) + w * w);
			return new Quaternion { x = axis.x / length, y = axis.y / length, z = axis.z / length, w = w / length };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Vector3 axis = new Vector3(rotation.x, rotation.y, rotation.z);
			Vector3 twice = Vector3.Cross(axis, point) * 2;
			return point + twice * rotation.w + Vector3.Cross(axis, twice);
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

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static HashSet<string> held = new HashSet<string>();
		public static HashSet<string> before = new HashSet<string>();

		public static bool GetButton(string buttonName)
		{
			return held.Contains(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return held.Contains(buttonName) && !before.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return GetButtonDown(key.ToString());
		}
	}

	public static class Random
	{
		static System.Random rolls = new System.Random();

		public static void InitState(int seed)
		{
			rolls = new System.Random(seed);
		}

		public static int Range(int min, int max)
		{
			return rolls.Next(min, max);
		}
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			// Measures to each collider's centre, not its surface, unlike Unity, which tests the
			// collider's shape against the sphere.
			return Object.FindObjectsOfType<Collider>().Where(c => (c.transform.position - position).magnitude <= radius).ToArray();
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			Engine.ignored.Add((collider1, collider2));
			Engine.ignored.Add((collider2, collider1));
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed values here; in Unity the screen size is read-only and follows the real
		/// window.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
	}

	public static class GUI
	{
		// What this frame's GUI pass drew, for the host to print.
		public static List<string> drawn = new List<string>();

		public static void Box(Rect position, string text)
		{
			drawn.Add(position + " " + text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add(position + " " + image.name);
		}
	}

	public static class Application
	{
		public static bool quitting;

		public static void Quit()
		{
			quitting = true;
		}
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// Each frame here advances time by a fixed 0.125 s, whereas Unity's deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime = 0.125f;
	}

	// The engine's own frame loop, which the host (example/Program.cs) runs one call a frame.
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
		internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<Component> started = new HashSet<Component>();
		static List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)>();

		// Empties the scene, as loading a new one does.
		public static void Clear()
		{
			scene.Clear();
			doomed.Clear();
			ignored.Clear();
			started.Clear();
			waiting.Clear();
			Input.held.Clear();
			Application.quitting = false;
			Screen.showCursor = true;
		}

		// Runs one frame with these buttons and keys held.
		public static void Frame(params string[] held)
		{
			Input.before = Input.held;
			Input.held = new HashSet<string>(held);
			foreach (Behaviour part in Behaviours())
				if (started.Add(part))
					Resume(Send(part, "Start") as IEnumerator);
			foreach (Behaviour part in Behaviours())
				Send(part, "Update");
			foreach (var wait in waiting.ToArray())
				if (wait.at <= Time.time && waiting.Remove(wait))
					Resume(wait.routine);
			Collider[] colliders = Object.FindObjectsOfType<Collider>();
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
				Move(body, colliders);
			GUI.drawn.Clear();
			foreach (Behaviour part in Behaviours())
				Send(part, "OnGUI");
			foreach (var doom in doomed.Where(d => d.Value <= Time.time).ToArray())
			{
				scene.Remove(doom.Key);
				doomed.Remove(doom.Key);
			}
			Time.time += Time.deltaTime;
		}

		static Behaviour[] Behaviours()
		{
			return Object.FindObjectsOfType<Behaviour>().Where(b => b.enabled).ToArray();
		}

		static object Send(Component part, string message, params object[] args)
		{
			// GetMethod without binding flags finds only public methods, whereas Unity also sends
			// Start, Update and the like to private ones.
			return part.GetType().GetMethod(message)?.Invoke(part, args);
		}

		static void Resume(IEnumerator routine)
		{
			if (routine != null && routine.MoveNext())
				waiting.Add((routine, Time.time + ((WaitForSeconds) routine.Current).seconds));
		}

		// Moves the body along its velocity and tells it of each collider, a unit round, that its path enters.
		static void Move(Rigidbody body, Collider[] colliders)
		{
			Vector3 from = body.transform.position;
			Vector3 path = body.velocity * Time.deltaTime;
			body.transform.position = from + path;
			foreach (Collider other in colliders)
			{
				Vector3 start = from - other.transform.position;
				float a = Vector3.Dot(path, path), b = Vector3.Dot(start, path), c = Vector3.Dot(start, start) - 1;
				float s = c <= 0 ? 0 : b * b >= a * c && a > 0 ? (-b - (float) System.Math.Sqrt(b * b - a * c)) / a : 2;
				if (other.gameObject == body.gameObject || s < 0 || s > 1 || ignored.Contains((other, body.GetComponent<Collider>())))
					continue;
				Vector3 touch = start + path * s;
				ContactPoint contact = new ContactPoint { point = other.transform.position + touch, normal = touch.normalized };
				foreach (Component part in body.gameObject.components.ToArray())
					Send(part, "OnCollisionEnter", new Collision { contacts = new[] { contact } });
			}
		}
	}
}
