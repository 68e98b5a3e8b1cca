// Stands in for the Unity engine's player loop: the host's side, for the start and the tests. It
// holds the build list and the loaded scene's objects, runs frames and reports contacts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {

		/// <summary>
		/// Game time of one frame at normal speed; each frame is also one fixed step.
		/// </summary>
		public static float step = 1f / 64f;
		public static string[] scenes = new string[0];
		/// <summary>
		/// Builds the objects of the named scene, as its scene file would.
		/// </summary>
		public static Action<string> buildScene;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static int loadedLevel;
		internal static int pending = -1;
		public static bool quit;
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>
		/// Swaps the scene's objects for those of the scene at that build index, and starts them
		/// before the next frame's input.
		/// </summary>
		public static void Load (int index) {
			objects.Clear ();
			invokes.Clear ();
			started.Clear ();
			pending = -1;
			loadedLevel = index;
			buildScene (scenes[index]);
			Each ("Start");
		}//Load()

		/// <summary>
		/// One frame: Start for behaviours new to it, then, unless time stands still, FixedUpdate and
		/// the bodies' step, then Update and the due Invokes; a requested load ends it.
		/// </summary>
		public static void Frame () {
			Time.deltaTime = step * Time.timeScale;
			Each ("Start");
			if (Time.deltaTime > 0) {
				Each ("FixedUpdate");
				foreach (GameObject o in objects.ToArray ()) {
					Rigidbody2D body = o.GetComponent<Rigidbody2D> ();
					if (o.activeInHierarchy && body != null) {
						body.Step (Time.deltaTime);
					}//if
				}
			}//if
			Each ("Update");
			foreach (var invoke in invokes.ToArray ()) {
				if (invoke.due <= Time.time && invokes.Remove (invoke)) {
					Call (invoke.target, invoke.method);
				}//if
			}
			Time.time += Time.deltaTime;
			if (pending >= 0) {
				Load (pending);
			}//if
		}//Frame()

		/// <summary>
		/// Runs frames for that many seconds at normal speed.
		/// </summary>
		public static void Run (float seconds) {
			for (int i = (int)Math.Ceiling (seconds / step); i > 0 && !quit; i--) {
				Frame ();
			}
		}//Run()

		/// <summary>
		/// Two objects meet: as a trigger when either collider is one, else as a collision. Both
		/// sides' behaviours hear of it.
		/// </summary>
		public static void Touch (GameObject a, GameObject b) {
			if (a.GetComponent<Collider2D> ().isTrigger || b.GetComponent<Collider2D> ().isTrigger) {
				a.SendMessage ("OnTriggerEnter2D", b.GetComponent<Collider2D> ());
				b.SendMessage ("OnTriggerEnter2D", a.GetComponent<Collider2D> ());
			} else {
				a.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = b });
				b.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = a });
			}//else
		}//Touch()

		/// <summary>
		/// Calls the named method of target, whatever its access, with value where it takes one.
		/// Targets without it are passed over.
		/// </summary>
		internal static void Call (object target, string method, object value = null) {
			var key = (target.GetType (), method);
			MethodInfo info;
			if (!methods.TryGetValue (key, out info)) {
				info = methods[key] = key.Item1.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}//if
			if (info != null) {
				info.Invoke (target, BindingFlags.DoNotWrapExceptions, null, info.GetParameters ().Length == 0 ? null : new[] { value }, null);
			}//if
		}//Call()

		static void Each (string method) {
			foreach (GameObject o in objects.ToArray ()) {
				foreach (Component component in o.components.ToArray ()) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && o.activeInHierarchy && (method == "Start" ? started.Add (behaviour) : started.Contains (behaviour))) {
						Call (behaviour, method);
					}//if
				}
			}
		}//Each()
	}//Host
}//UnityEngine
