// Stand-in for the Unity engine: only the members that the scripts in src/ and their host call, in plain form.
// There is no renderer, physics step or animation; Engine is the part the host drives: the scene's objects,
// one frame at a time, and the scene builder that a pending load calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<string> sceneBuilder;

		// Start for each enabled behaviour not yet started, then Update, then the pending load. True when it loaded.
		public static bool Frame()
		{
			var all = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (var m in all)
				if (m.isActiveAndEnabled && !m.started) { m.started = true; m.Call("Start", null); }
			foreach (var m in all)
				if (m.isActiveAndEnabled && m.started) m.Call("Update", null);
			Input.down.Clear(); Input.mouseDown.Clear(); Input.mouseUp.Clear();
			string next = Application.pendingLevel;
			if (next == null) return false;
			Application.pendingLevel = null;
			// The old objects are dropped here without OnDisable or OnDestroy being called on
			// their scripts, which Unity calls when a scene unloads.
			objects.Clear();
			if (sceneBuilder != null) sceneBuilder(next);
			return true;
		}
	}

	public class Object
	{
		public static T FindObjectOfType<T>() { return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).FirstOrDefault(); }
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string can be set as a tag here. Unity throws for a tag not defined in the project.
		/// </summary>
		public string name, tag = "Untagged";
		public readonly Transform transform;
		bool active = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Here SetActive runs no Awake, OnEnable or OnDisable. Unity runs Awake on an object's
		/// first activation and OnEnable or OnDisable on each change.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			var m = c as MonoBehaviour;
			if (m != null && activeInHierarchy) m.Call("Awake", null);
			return c;
		}
		public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		/// <summary>
		/// A message that no script receives is dropped silently here. By default, Unity logs an
		/// error for it.
		/// </summary>
		public void SendMessage(string methodName, object value = null) { foreach (var m in GetComponents<MonoBehaviour>()) m.Call(methodName, value); }
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) { Console.WriteLine(message); }

		// Calls the method of that name, private or public, as Unity's messages do; an exception is logged, not thrown.
		internal void Call(string methodName, object value)
		{
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		}
	}

	// World axes only: no script both rotates and moves one object.
	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Transform parent { get { return parentTransform; } set { var p = position; parentTransform = value; position = p; } }
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public void Translate(Vector3 translation) { localPosition = localPosition + translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public Transform FindChild(string name)
		{
			var child = Engine.objects.FirstOrDefault(o => o.transform.parent == this && o.name == name);
			return child == null ? null : child.transform;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		/// <summary>
		/// Any index other than 0 or 1 gives z here, while Unity throws for an index outside 0 to
		/// 2.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float d = Distance(current, target);
			return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
		}
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly 1/60 s here, so 60 frames are one second of game time. Unity
		/// measures real frame time.
		/// </summary>
		public static float timeScale = 1, unscaledDeltaTime = 1f / 60;
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum KeyCode { Escape, P }

	// Held keys, and keys and mouse buttons down or up in this frame: all set by the host.
	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static readonly HashSet<int> mouseDown = new HashSet<int>(), mouseUp = new HashSet<int>();
		public static Vector3 mousePosition, acceleration;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return mouseUp.Contains(button); }
	}

	public static class Application
	{
		static readonly List<string> scenes = Regex.Matches(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "EditorBuildSettings.asset")), @"enabled: 1\s+path: (\S+)")
			.Select(m => Path.GetFileNameWithoutExtension(m.Groups[1].Value)).ToList();
		public static int loadedLevel;
		public static string loadedLevelName = "", pendingLevel, openedURL;
		public static bool quitRequested;

		public static void LoadLevel(string name) { Load(scenes.IndexOf(name), name); }
		public static void LoadLevel(int index) { Load(index, "#" + index); }
		static void Load(int index, string asked)
		{
			if (index < 0 || index >= scenes.Count)
				Console.WriteLine("Level '" + asked + "' couldn't be loaded because it has not been added to the build settings.");
			else { loadedLevel = index; loadedLevelName = pendingLevel = scenes[index]; }
		}
		public static void Quit() { Console.WriteLine("Application.Quit"); quitRequested = true; }
		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); openedURL = url; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Values live only in memory for this run. Unity's PlayerPrefs keeps them between runs.
		/// </summary>
		public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	// An orthographic camera looking along +z: a screen point is a world offset from the camera.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position + new Vector3(position.x, position.y, 0), Vector3.forward); }
		public Vector3 WorldToScreenPoint(Vector3 position) { return position - transform.position; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		// The nearest enabled BoxCollider of an active object on the ray; its box is the transform's position and scale.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (var o in Engine.objects)
			{
				var box = o.GetComponent<BoxCollider>();
				float t;
				if (box != null && box.enabled && o.activeInHierarchy && Enters(ray, o.transform, out t) && t < hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, distance = t };
			}
			return hitInfo.collider != null;
		}

		static bool Enters(Ray ray, Transform box, out float near)
		{
			near = 0;
			float far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float low = box.position[i] - box.localScale[i] / 2, high = low + box.localScale[i], o = ray.origin[i], d = ray.direction[i];
				if (d == 0) { if (o < low || o > high) return false; continue; }
				float toLow = (low - o) / d, toHigh = (high - o) / d;
				near = Math.Max(near, Math.Min(toLow, toHigh));
				far = Math.Min(far, Math.Max(toLow, toHigh));
			}
			return near <= far;
		}
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class Collision { public Collider collider; }
	public class Rigidbody : Component { public bool isKinematic, useGravity = true; }
	public class RuntimeAnimatorController { public string name; }
	public class Animator : Behaviour { public RuntimeAnimatorController runtimeAnimatorController; }
	public class SpriteRenderer : Component { public Color color = Color.white; }
	public class EllipsoidParticleEmitter : Component { public float minSize = 0.1f, maxSize = 0.1f; }
}

namespace UnityEngine.UI
{
	public class Slider : Component { public float value; }
}
