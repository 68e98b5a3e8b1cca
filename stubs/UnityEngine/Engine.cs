// Stands in for the Unity engine: a plain replacement holding only the members that the game's
// scripts call. It draws nothing; sounds, links and the log go to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// A scene object: a name, a tag, an active flag and its components. A new one joins the
	/// loaded scene.
	/// </summary>
	public class GameObject {

		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public readonly List<Component> components = new List<Component> ();
		private bool active = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Host.objects.Add (this);
		}//GameObject()

		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// Active, and so are all its parents.
		/// </summary>
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
		}//SetActive()

		public T AddComponent<T> () where T : Component {
			return AddComponent (typeof (T)) as T;
		}//AddComponent()

		public Component AddComponent (Type type) {
			Component component = Activator.CreateInstance (type) as Component;
			component.gameObject = this;
			// A new Transform, such as a RectTransform, takes the old one's place under its parent.
			if (component is Transform) {
				if (transform != null) {
					components.Remove (transform);
					(component as Transform).parent = transform.parent;
				}//if
				transform = component as Transform;
			}//if
			components.Add (component);
			return component;
		}//AddComponent()

		public T GetComponent<T> () where T : class {
			return components.Find (c => c is T) as T;
		}//GetComponent()

		/// <summary>
		/// Calls the named method, whatever its access, on each behaviour of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				if (component is MonoBehaviour) {
					Host.Call (component, methodName, value);
				}//if
			}
		}//SendMessage()

		public static GameObject Find (string name) {
			return Host.objects.Find (o => o.activeInHierarchy && o.name == name);
		}//Find()

		public static GameObject FindWithTag (string tag) {
			return Host.objects.Find (o => o.activeInHierarchy && o.tag == tag);
		}//FindWithTag()
	}//GameObject

	public class Component {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}//GetComponent()
	}//Component

	/// <summary>
	/// A script. The host calls its Start, FixedUpdate, Update and contact methods by name.
	/// </summary>
	public class MonoBehaviour : Component {

		/// <summary>
		/// Calls the named method after that many seconds of game time.
		/// </summary>
		public void Invoke (string methodName, float time) {
			Host.invokes.Add ((this, methodName, Time.time + time));
		}//Invoke()
	}//MonoBehaviour

	/// <summary>
	/// A parent here only hides its children: positions are not nested, so the local position is
	/// the position.
	/// </summary>
	public class Transform : Component {

		public Vector3 position;
		public Transform parent;

		public Vector3 localPosition { get { return position; } set { position = value; } }
	}//Transform

	public class RectTransform : Transform {
	}//RectTransform

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}//Vector3()
	}//Vector3

	public struct Vector2 {

		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}//Vector2()

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y); } }

		public Vector2 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : this; } }

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}//Vector2(Vector3)

		public static Vector2 operator + (Vector2 a, Vector2 b) {
			return new Vector2 (a.x + b.x, a.y + b.y);
		}//+

		public static Vector2 operator - (Vector2 a, Vector2 b) {
			return new Vector2 (a.x - b.x, a.y - b.y);
		}//-

		public static Vector2 operator * (Vector2 a, float d) {
			return new Vector2 (a.x * d, a.y * d);
		}//*

		public override string ToString () {
			return "(" + x + ", " + y + ")";
		}//ToString()
	}//Vector2

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}//Log()
	}//Debug

	/// <summary>
	/// Kept in memory for the run; the host lists what is stored.
	/// </summary>
	public static class PlayerPrefs {

		public static readonly SortedDictionary<string, int> stored = new SortedDictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			stored.TryGetValue (key, out value);
			return value;
		}//GetInt()

		public static void SetInt (string key, int value) {
			stored[key] = value;
		}//SetInt()

		public static bool HasKey (string key) {
			return stored.ContainsKey (key);
		}//HasKey()
	}//PlayerPrefs

	/// <summary>
	/// A load takes effect at the end of the frame, as in the engine.
	/// </summary>
	public static class Application {

		public static int loadedLevel { get { return Host.loadedLevel; } }

		public static string loadedLevelName { get { return Host.scenes[Host.loadedLevel]; } }

		public static void LoadLevel (int index) {
			Host.pending = index;
		}//LoadLevel()

		public static void LoadLevel (string name) {
			LoadLevel (Array.IndexOf (Host.scenes, name));
		}//LoadLevel()

		public static void Quit () {
			Debug.Log ("Quit");
			Host.quit = true;
		}//Quit()

		/// <summary>
		/// There is no browser here: the link is logged.
		/// </summary>
		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}//OpenURL()
	}//Application

	public static class Time {

		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}//Time

	public static class AudioListener {

		public static float volume = 1f;
	}//AudioListener

	public class AudioClip {

		public string name;
	}//AudioClip

	/// <summary>
	/// Plays nothing: logs what would play.
	/// </summary>
	public class AudioSource : Component {

		public AudioClip clip;

		public void Play () {
			Debug.Log ("Play " + (clip != null ? clip.name : gameObject.name));
		}//Play()
	}//AudioSource
}//UnityEngine
