// A plain stand-in for the Unity engine: it draws, simulates and plays nothing; its host builds the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Only a null reference converts to false here, whereas Unity also treats a destroyed
		/// object as false.
		/// </summary>
		public static implicit operator bool (Object o) => o is not null;
		public static T[] FindObjectsOfType<T> () => SceneManager.scene.SelectMany (g => g.parts.OfType<T> ()).ToArray ();
		internal static void Send (object target, string name, params object[] args) => target.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke (target, args);
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject go = new GameObject { tag = original.tag };
			foreach (Component c in original.parts.Skip (1)) go.Add ((Component) c.MemberwiseClone ());
			go.transform.position = position;
			go.transform.rotation = rotation;
			return go;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> parts = new ();
		public readonly Transform transform;
		public string tag;
		public bool activeSelf { get; private set; } = true;
		public GameObject () { transform = AddComponent<Transform> (); SceneManager.scene.Add (this); }
		public T AddComponent<T> () where T : Component, new () => Add (new T ());
		internal T Add<T> (T c) where T : Component { c.gameObject = this; parts.Add (c); return c; }
		public T GetComponent<T> () => parts.OfType<T> ().FirstOrDefault ();
		public void SetActive (bool value) => activeSelf = value;
		/// <summary>
		/// A message with no receiving method is silently skipped here, whereas Unity's default
		/// logs an error.
		/// </summary>
		public void SendMessage (string name, object value = null) { foreach (Component c in parts.ToList ()) Send (c, name, value is null ? null : new[] { value }); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public bool CompareTag (string tag) => gameObject.tag == tag;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke (string name, float delay) => InvokeRepeating (name, delay, 0);
		public void InvokeRepeating (string name, float delay, float rate) => Time.pending.Add (new (this, name, rate) { at = Time.time + delay });
		public void CancelInvoke (string name) => Time.pending.RemoveAll (c => c.target == this && c.name == name);
	}

	public static class Time
	{
		internal record Call (MonoBehaviour target, string name, float rate) { public float at; }
		internal static readonly List<Call> pending = new ();
		internal static readonly HashSet<MonoBehaviour> started = new ();
		static int frames;
		public static float time => frames * fixedDeltaTime;
		public const float fixedDeltaTime = 0.02f;

		// Frames of fixedDeltaTime: new Starts, then Updates, then the Invokes due.
		public static void Advance (float seconds)
		{
			// Each 0.02 s step runs Update and FixedUpdate once, and the seconds are rounded to
			// whole steps. Unity runs Update once per rendered frame, apart from the fixed step.
			for (int n = (int) Math.Round (seconds / fixedDeltaTime); n > 0; n--)
			{
				frames++;
				foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
					if (started.Add (b)) Object.Send (b, "Start");
				foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ()) { Object.Send (b, "Update"); Object.Send (b, "FixedUpdate"); }
				foreach (Call c in pending.ToList ())
					if (c.at <= time + 0.001f && pending.Contains (c)) { if (c.rate > 0) c.at += c.rate; else pending.Remove (c); Object.Send (c.target, c.name); }
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new (1, 1, 1);
		public Transform parent;
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 position => transform.position;
		public Vector3 velocity;
		public bool isKinematic;
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) => velocity += mode == ForceMode.Impulse ? force : force * Time.fixedDeltaTime;
	}

	public record struct Vector2 (float x, float y)
	{
		public static readonly Vector2 zero = new (0, 0);
		public void Normalize () { float l = MathF.Sqrt (x * x + y * y); this = l > 1e-5f ? new (x / l, y / l) : zero; }
	}

	public record struct Vector3 (float x, float y, float z)
	{
		public static readonly Vector3 up = new (0, 1, 0), right = new (1, 0, 0), left = new (-1, 0, 0);
		public static Vector3 operator * (Vector3 v, float f) => new (v.x * f, v.y * f, v.z * f);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Quaternion { }

	public record struct Color (float r, float g, float b)
	{
		public static readonly Color white = new (1, 1, 1), black = new (0, 0, 0), red = new (1, 0, 0), yellow = new (1, 0.92f, 0.016f);
	}

	// A value: each renderer, a copy too, has its own.
	public struct Material { public Color color; }
	public class MeshRenderer : Component { public Material material = new () { color = Color.white }; }
	public class ParticleSystem : Component { public bool isPlaying; public void Play () => isPlaying = true; }
	public class AudioClip : Object { }
	public class AudioSource : Component { public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume = 1) { } }
	public class Collider : Component { }
	public class Collision { public Collider collider; }
	[Flags] public enum DepthTextureMode { None = 0, Depth = 1 }
	public class Camera : Component { public static Camera current; public DepthTextureMode depthTextureMode; }
	public class ExecuteInEditMode : Attribute { }

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new ();
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which saves them between runs.
		/// </summary>
		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => ints[key] = value;
	}

	public enum RuntimePlatform { LinuxPlayer, WebGLPlayer }
	public static class Application { public static RuntimePlatform platform; }

	public enum TouchPhase { Began, Moved }
	public struct Touch { public TouchPhase phase; public Vector2 deltaPosition; }

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static readonly HashSet<int> buttonsHeld = new ();
		public static readonly Dictionary<string, float> axes = new ();
		public static bool GetMouseButton (int button) => buttonsHeld.Contains (button);
		public static float GetAxis (string name) => axes.GetValueOrDefault (name);
	}

	public static class Random
	{
		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
		public static float Range (float min, float max) => min + System.Random.Shared.NextSingle () * (max - min);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static readonly List<GameObject> scene = new ();
		public static int loaded;
		/// <summary>
		/// The scene is cleared at once here, whereas Unity completes a LoadScene in the next
		/// frame.
		/// </summary>
		public static void LoadScene (int index) { scene.Clear (); Time.pending.Clear (); Time.started.Clear (); loaded = index; }
	}
}
