// Stand-in for the Unity engine: game objects, components and the static services that the game's
// scripts call. Not Unity: only the called members, with the behaviour that the scripts rely on.
// The frames, the scene table and the loads are in PlayerLoop.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Removes a component from its object.
		/// </summary>
		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component)
				component.gameObject.components.Remove (component);
		}
	}

	public class Material : Object
	{
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// A new object joins the loaded scene, as in Unity.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			PlayerLoop.objects.Add (this);
		}

		public Transform transform { get; }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default (T);
		}

		public T[] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T t)
					found.Add (t);
			return found.ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// An active object of the loaded scene with that name, else null.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject o in PlayerLoop.objects)
				if (o.name == name && o.activeInHierarchy)
					return o;
			return null;
		}

		/// <summary>
		/// Calls the method, whatever its access, on each MonoBehaviour of this object while it is
		/// active.
		/// </summary>
		public void SendMessage (string methodName)
		{
			Send (methodName, new object[0]);
		}

		public void SendMessage (string methodName, object value)
		{
			Send (methodName, new[] { value });
		}

		void Send (string methodName, object[] args)
		{
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ())
				received |= PlayerLoop.Call (b, methodName, args);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>
	/// World position = parent's position + parent's rotation × localPosition; no scale.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		/// <summary>
		/// A direct child with that name, inactive ones too.
		/// </summary>
		public Transform Find (string name)
		{
			return children.Find (c => c.gameObject.name == name);
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate (Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void LookAt (Transform target)
		{
			rotation = Quaternion.LookRotation (target.position - position);
		}
	}

	public class RectTransform : Component
	{
		public Vector3 localScale = Vector3.one;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Calls the method after that many seconds of scaled time.
		/// </summary>
		public void Invoke (string methodName, float time)
		{
			PlayerLoop.invokes.Add ((this, methodName, PlayerLoop.clock + time));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	/// <summary>
	/// A sphere of that radius around the object.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return PlayerLoop.frameTime * timeScale; } }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public enum ScreenOrientation
	{
		LandscapeLeft
	}

	public static class Screen
	{
		public static ScreenOrientation orientation;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return PlayerLoop.keys.Contains (key);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		internal string scene;
	}

	public static class Application
	{
		/// <summary>
		/// Loads the scene at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name)
		{
			PlayerLoop.pendingLoad = name;
		}

		/// <summary>
		/// progress rises by 0.1 a frame; the scene loads at the end of the frame that is done.
		/// </summary>
		public static AsyncOperation LoadLevelAsync (string name)
		{
			PlayerLoop.loading = new AsyncOperation { scene = name };
			return PlayerLoop.loading;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("url: " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("quit");
		}
	}

	/// <summary>
	/// Kept in memory for the run; an unset key reads 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> (StringComparer.Ordinal);

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}

		/// <summary>
		/// Host surface: the keys set, in order.
		/// </summary>
		public static IEnumerable<string> Keys { get { return values.Keys; } }
	}
}
