// Stand-in for the Unity engine, which can't be had here: only the members that src/ calls, each
// doing its plain work, and the frame loop (Engine) that the host in example/ drives. There is no
// picture or sound: what a player would see or hear from outside the scene is printed, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		public static Object FindObjectOfType(Type type) {
			return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>
		/// Destroys at once, children first, unlike Unity, which waits for the end of the frame. It
		/// also accepts only a GameObject, where Unity can destroy a single component.
		/// </summary>
		public static void DestroyObject(Object obj) {
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform.children.ToArray()){
				DestroyObject(child.gameObject);
			}
			go.transform.parent = null;
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			Engine.objects.Remove(go);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
			Engine.Awaken();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Awaken();
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type) {
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public Component[] GetComponentsInChildren(Type type) {
			List<Component> found = gameObject.components.Where(type.IsInstanceOfType).ToList();
			foreach (Transform child in transform.children){
				if (child.gameObject.activeSelf){
					found.AddRange(child.GetComponentsInChildren(type));
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// A method name that no script has is ignored here, while Unity's SendMessage logs an
		/// error by default when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToArray()){
				Engine.Call(script, methodName);
			}
		}
	}

	public class Transform : Component
	{
		public readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			// Keeps localPosition and localScale unchanged, unlike Unity, whose parent setter
			// adjusts them to keep the world position.
			set {
				if (parentTransform != null){
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null){
					value.children.Add(this);
				}
			}
		}

		public void DetachChildren() {
			foreach (Transform child in children.ToArray()){
				child.parent = null;
			}
		}
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}

		public void StartCoroutine_Auto(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time) {
			StartCoroutine(Delayed(methodName, time));
		}

		private IEnumerator Delayed(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}
	}

	/// <summary>
	/// The engine's side of the host: frames of 0.02 s (Start, the host's input, Update, LateUpdate,
	/// then the due coroutines and Invokes, then a level load), taps and the touches of the next frame.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static bool quit;
		internal static int pendingLevel;
		private static Action<int> buildScene;
		private static int frame;
		private static double time;
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		/// <summary>
		/// A fresh run: no objects, the clocks at 0; sceneBuilder builds the scene of each level loaded.
		/// </summary>
		public static void Boot(Action<int> sceneBuilder) {
			Unload();
			touches.Clear();
			buildScene = sceneBuilder;
			quit = false;
			pendingLevel = -1;
			frame = 0;
			time = 0;
			Time.timeScale = 1;
			Time.realtimeSinceStartup = 0;
			Application.loadedLevel = 0;
		}

		public static void Frame(Action input = null) {
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			time += Time.deltaTime;
			// Every frame is a fixed 0.02 s scaled by timeScale, and realtimeSinceStartup counts
			// frames, unlike Unity, which measures real time for both.
			Time.realtimeSinceStartup = frame * 0.02f;
			foreach (MonoBehaviour script in Live().Where(s => !s.started)){
				script.started = true;
				Call(script, "Start");
			}
			if (input != null){
				input();
			}
			foreach (string methodName in new[] { "Update", "LateUpdate" }){
				foreach (MonoBehaviour script in Live().Where(s => s.started)){
					Call(script, methodName);
				}
			}
			foreach (Routine routine in routines.ToArray()){
				if (!(routine.owner && routine.owner.gameObject.activeInHierarchy)){
					routines.Remove(routine);
				}
				else if (routine.frame < frame && time + 1e-6 >= routine.resumeAt){
					Step(routine);
				}
			}
			touches.Clear();
			if (pendingLevel >= 0){
				Application.loadedLevel = pendingLevel;
				pendingLevel = -1;
				Unload();
				Console.WriteLine("level: " + Application.loadedLevel);
				buildScene(Application.loadedLevel);
			}
		}

		/// <summary>
		/// A tap: OnMouseDown, then OnMouseUp, on each script of the object.
		/// </summary>
		public static void Click(GameObject target) {
			MonoBehaviour[] scripts = target.components.OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour script in scripts){
				Call(script, "OnMouseDown");
			}
			foreach (MonoBehaviour script in scripts){
				Call(script, "OnMouseUp");
			}
		}

		/// <summary>
		/// Calls the script's method of that name, if it has one; one that returns IEnumerator runs as
		/// a coroutine.
		/// </summary>
		internal static void Call(MonoBehaviour script, string methodName) {
			string key = script.GetType().FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)){
				method = methods[key] = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			}
			IEnumerator routine = method == null ? null : method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null) as IEnumerator;
			if (routine != null){
				StartCoroutine(script, routine);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Step(new Routine { owner = owner, body = body });
		}

		private static void Step(Routine routine) {
			routines.Remove(routine);
			if (routine.body.MoveNext()){
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
				routine.frame = frame;
				routines.Add(routine);
			}
		}

		internal static void Awaken() {
			foreach (MonoBehaviour script in Live().Where(s => !s.awoken)){
				script.awoken = true;
				Call(script, "Awake");
			}
		}

		private static IEnumerable<MonoBehaviour> Live() {
			return objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray().Where(s => s && s.enabled && s.gameObject.activeInHierarchy);
		}

		private static void Unload() {
			foreach (GameObject go in objects.Where(go => go.transform.parent == null).ToArray()){
				Object.DestroyObject(go);
			}
			routines.Clear();
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x;
			float dy = target.y - current.y;
			float dz = target.z - current.z;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (distance <= maxDistanceDelta){
				return target;
			}
			float f = maxDistanceDelta / distance;
			return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AnimationClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animation : Component
	{
		public void Play(string animation) {
			Console.WriteLine("animation: " + animation);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float realtimeSinceStartup;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index) {
			Engine.pendingLevel = index;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("url: " + url);
		}

		public static void Quit() {
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Saved values, kept as key=value lines in PlayerPrefs.txt in the working directory.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";

		/// <summary>
		/// Reads the file on every call, and SetInt writes it at once, unlike Unity, which keeps
		/// values in memory until Save or quit.
		/// </summary>
		private static Dictionary<string, string> Load() {
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static int GetInt(string key, int defaultValue) {
			string value;
			return Load().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, string> prefs = Load();
			prefs[key] = value.ToString();
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) {
			Console.WriteLine("log: " + message.ToString().TrimEnd());
		}

		public static void LogError(object message) {
			Console.WriteLine("error: " + message);
		}
	}

	public enum TouchPhase
	{
		Moved
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Count; } }

		public static Touch GetTouch(int index) {
			return Engine.touches[index];
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes, unlike Unity, where width and height follow the current window.
		/// </summary>
		public const int width = 1280;
		public const int height = 720;
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Means nothing to the frame loop, which treats it as a zero wait: the coroutine resumes on
	/// the next frame, not after a physics step as in Unity.
	/// </summary>
	public class WaitForFixedUpdate
	{
	}
}

// src/ names these namespaces only in `using`; across assemblies a namespace exists only through a type in it.
namespace UnityEngine.SceneManagement
{
	internal class Placeholder
	{
	}
}

namespace UnityEngine.UI
{
	internal class Placeholder
	{
	}
}
