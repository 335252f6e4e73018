// Stand-in for Unity's player loop: the scene table that the host fills, scene loads and frames.
// Host surface, not Unity's API. A frame is 0.02 s: Start where due, Update, the Invokes that are
// due, the trigger check, then a pending scene load; the new scene's Awake and Start run as it loads.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>
		/// The host's scenes by name: each builds its objects.
		/// </summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static string sceneName { get; private set; }

		/// <summary>
		/// Every object of the loaded scene, in the order made.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();

		public const float frameTime = 0.02f;
		internal static double clock;
		internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static string pendingLoad;
		internal static AsyncOperation loading;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		/// <summary>
		/// Holds the key down for the next frame.
		/// </summary>
		public static void Press (KeyCode key)
		{
			keys.Add (key);
		}

		/// <summary>
		/// Drops every object of the old scene with its tweens and Invokes, builds the new one and
		/// runs Awake.
		/// </summary>
		public static void LoadScene (string name)
		{
			if (!scenes.TryGetValue (name, out Action build)) {
				Debug.Log ("no scene: " + name);
				return;
			}
			Debug.Log ("scene: " + name);
			objects.Clear ();
			invokes.Clear ();
			touching.Clear ();
			pendingLoad = null;
			loading = null;
			sceneName = name;
			build ();
			foreach (MonoBehaviour b in Behaviours ())
				Call (b, "Awake");
			StartDue (Behaviours ());
		}

		public static void Frame ()
		{
			clock += Time.deltaTime;
			if (loading != null) {
				loading.progress = Math.Min (1, (float)Math.Round (loading.progress + 0.1f, 1));
				loading.isDone = loading.progress >= 1;
			}
			List<MonoBehaviour> live = Behaviours ();
			StartDue (live);
			foreach (MonoBehaviour b in live)
				if (b && b.enabled && b.gameObject.activeInHierarchy)
					Call (b, "Update");

			List<(MonoBehaviour behaviour, string method, double due)> due = invokes.FindAll (i => i.due <= clock + 1e-6);
			due.Sort ((a, b) => a.due.CompareTo (b.due));
			foreach (var i in due) {
				invokes.Remove (i);
				if (i.behaviour)
					Call (i.behaviour, i.method);
			}

			CheckTriggers ();
			keys.Clear ();
			string next = pendingLoad ?? (loading != null && loading.isDone ? loading.scene : null);
			if (next != null)
				LoadScene (next);
		}

		/// <summary>
		/// An active trigger and an active object with a Rigidbody and a collider within the
		/// trigger's radius, that was not there on the frame before, give OnTriggerEnter.
		/// </summary>
		static void CheckTriggers ()
		{
			List<Collider> colliders = new List<Collider> ();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					colliders.AddRange (o.GetComponents<Collider> ());
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			foreach (Collider trigger in colliders) {
				if (!trigger.isTrigger)
					continue;
				foreach (Collider other in colliders) {
					if (other == trigger || !other.GetComponent<Rigidbody> ())
						continue;
					if (Vector3.Distance (trigger.transform.position, other.transform.position) > trigger.radius)
						continue;
					now.Add ((trigger, other));
					if (!touching.Contains ((trigger, other)) && trigger.gameObject.activeInHierarchy)
						foreach (MonoBehaviour b in trigger.gameObject.GetComponents<MonoBehaviour> ())
							Call (b, "OnTriggerEnter", other);
				}
			}
			touching = now;
		}

		/// <summary>
		/// Start, before a behaviour's first Update; a new scene's behaviours start as it loads, so
		/// that no tap reaches them first.
		/// </summary>
		static void StartDue (List<MonoBehaviour> live)
		{
			foreach (MonoBehaviour b in live)
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour> ())
						if (b.enabled)
							found.Add (b);
			return found;
		}

		/// <summary>
		/// Calls the method by name, whatever its access; false when the behaviour has none. An
		/// exception is printed as one line and the frame goes on, as in Unity.
		/// </summary>
		internal static bool Call (MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			ParameterInfo[] parameters = m.GetParameters ();
			try {
				if (parameters.Length == 1 && args.Length == 1 && args [0] is IConvertible)
					args = new[] { Convert.ChangeType (args [0], parameters [0].ParameterType) };
				m.Invoke (b, args);
			} catch (Exception e) {
				Exception cause = (e as TargetInvocationException)?.InnerException ?? e;
				Debug.Log ("exception: " + cause.GetType ().Name + ": " + cause.Message);
			}
			return true;
		}
	}
}
