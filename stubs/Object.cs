// Stand-in for the engine, not the engine: the scene's objects, and the frame loop that sends the
// scripts their messages. Each stand-in file holds only what the scripts and the start call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		// Copies a GameObject (for a component, its GameObject) with its components and their field values.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject (from.name);
			copy.tag = from.tag;
			foreach (Component c in from.components)
				if (!(c is Transform))
					copy.components.Add (c.CopyTo (copy));
			copy.transform.position = position;
			Host.Send (copy, "OnEnable");
			return original is GameObject ? copy : copy.components[from.components.IndexOf ((Component)original)];
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		// The scripts destroy whole GameObjects only; they go at the end of the frame t seconds on.
		public static void Destroy (Object obj, float t)
		{
			Host.doomed[(GameObject)obj] = Time.time + t;
		}

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (GameObject go in Host.scene) {
				T c = go.GetComponent<T> ();
				if (go.activeInHierarchy && c != null)
					found.Add (c);
			}
			return found.ToArray ();
		}
	}

	public sealed class GameObject : Object {

		public string name;
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			activeInHierarchy = true;
			AddComponent<Transform> ();
			Host.scene.Add (this);
		}

		public bool activeInHierarchy { get; private set; }
		public Transform transform { get { return GetComponent<Transform> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public static GameObject Find (string name)
		{
			return Host.scene.Find (go => go.activeInHierarchy && go.name == name);
		}

		public Component AddComponent (Type componentType)
		{
			Component c = (Component)Activator.CreateInstance (componentType);
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy)
				Host.Call (c, "OnEnable");
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)components.Find (c => c is T);
		}

		public void SetActive (bool value)
		{
			activeInHierarchy = value;
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component CopyTo (GameObject to)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = to;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {

		public Vector3 position;

		// Nothing here rotates or scales.
		public Vector3 TransformPoint (Vector3 position)
		{
			return this.position + position;
		}
	}

	// The host's side: what the engine's player does to play the scene, a frame at a time.
	public static class Host {

		internal static List<GameObject> scene = new List<GameObject> ();
		internal static Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float> ();
		static float fixedTime;

		// An empty scene at time 0, with no input.
		public static void Reset ()
		{
			scene.Clear ();
			doomed.Clear ();
			Physics.contacts.Clear ();
			fixedTime = Time.time = Time.timeSinceLevelLoad = 0f;
			Time.timeScale = 1f;
			Input.fire1 = Input.held = false;
			Input.touches = new Touch[0];
			Application.platform = RuntimePlatform.WindowsPlayer;
			Application.loadedLevelName = null;
			Application.quit = false;
		}

		// One frame of 1/60 s: input, fixed steps of 0.02 s each followed by physics, Update,
		// LateUpdate, OnGUI, then the objects whose Destroy is due.
		public static void Frame ()
		{
			Input.Step ();
			GUI.labels.Clear ();
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			for (; fixedTime + 0.02f <= Time.time; fixedTime += 0.02f) {
				Tick ("FixedUpdate");
				Physics.Step ();
			}
			Tick ("Update");
			Tick ("LateUpdate");
			Tick ("OnGUI");
			foreach (KeyValuePair<GameObject, float> d in new List<KeyValuePair<GameObject, float>> (doomed))
				if (d.Value <= Time.time) {
					if (d.Key.activeInHierarchy)
						Send (d.Key, "OnDisable");
					scene.Remove (d.Key);
					doomed.Remove (d.Key);
				}
		}

		// Sends a frame's message to every active script, Start first where it has not run yet.
		static void Tick (string message)
		{
			foreach (GameObject go in scene.ToArray ())
				foreach (Component c in go.components.ToArray ())
					if (go.activeInHierarchy && c is MonoBehaviour) {
						if (!((MonoBehaviour)c).started) {
							((MonoBehaviour)c).started = true;
							Call (c, "Start");
						}
						Call (c, message);
					}
		}

		internal static void Send (GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToArray ())
				Call (c, message, args);
		}

		// Scripts' messages may be private, as the engine allows.
		internal static void Call (Component c, string message, params object[] args)
		{
			MethodInfo m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (c is MonoBehaviour && m != null)
				m.Invoke (c, args);
		}
	}
}
