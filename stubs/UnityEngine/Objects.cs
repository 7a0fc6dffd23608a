// Stand-in for the Unity engine (a host that is not rebuilt): the object model, with only the members
// that src/ calls, and the frame loop that the example, as the host, drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Unity destroys a component or object at the end of the frame; here only a GameObject is
		/// removed, at once and with its children, and any other Object, such as a component, is
		/// left alone.
		/// </summary>
		public static void Destroy (Object obj) {
			(obj as GameObject)?.Remove ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) {
			Engine.Later (this, methodName, null, time);
		}
		public void StartCoroutine (string methodName) {
			Engine.Step (this, (IEnumerator)Engine.Call (this, methodName));
		}
		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active => activeInHierarchy;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}
		public void SetActive (bool value) {
			// In Unity, activating an object runs its scripts' Awake at once; here only the flag
			// changes, and they wake in the next frame's Wake.
			activeSelf = value;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		/// <summary>
		/// Unity calls Awake inside AddComponent on an active object; here it waits for the
		/// engine's next Wake.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);

		internal void Remove () {
			destroyed = true;
			components.ForEach (c => c.destroyed = true);
			Engine.objects.Remove (this);
			transform.children.ToList ().ForEach (t => t.gameObject.Remove ());
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}
		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}
		public Transform root => parent == null ? this : parent.root;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;

		public Transform GetChild (int index) => children [index];
		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation (target.position - position, Vector3.up);
		}
		public void Rotate (Vector3 axis, float angle) {
			localRotation = localRotation * Quaternion.AngleAxis (angle, axis);
		}
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	/// <summary>
	/// The host's side of the engine: scene builders by build index, and one frame of the loop:
	/// Awake and Start, FixedUpdate, Update, contacts, due invokes and coroutines, then a pending load.
	/// </summary>
	public static class Engine {
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static int scene, pending = -1;
		static readonly List<(MonoBehaviour by, float due, string method, IEnumerator routine)> timers = new List<(MonoBehaviour, float, string, IEnumerator)> ();

		/// <summary>Starts a run afresh, as a new process would, at the given scene.</summary>
		public static void Boot (int index) {
			quit = false;
			PlayerPrefs.saved.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			pending = index;
			Load ();
		}

		public static void Frame () {
			// Every frame is one 0.02 s step scaled by timeScale with at most one FixedUpdate,
			// unlike Unity, whose frame length varies and which may run none or several
			// FixedUpdates per frame.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Wake ();
			if (Time.timeScale > 0)
				Send ("FixedUpdate");
			Send ("Update");
			Physics.Contacts ();
			if (Time.timeScale > 0) {
				foreach (var t in timers.Where (t => t.due <= Time.time).ToList ()) {
					timers.Remove (t);
					if (!t.by)
						continue;
					if (t.method != null)
						Call (t.by, t.method);
					else
						Step (t.by, t.routine);
				}
			}
			if (pending >= 0)
				Load ();
		}

		/// <summary>Holds the key down for one frame, then lets it up the next.</summary>
		public static void Key (KeyCode key) {
			Input.down = key;
			Frame ();
			Input.down = KeyCode.None;
			Input.up = key;
			Frame ();
			Input.up = KeyCode.None;
		}

		/// <summary>Calls a method by name, private or public; an exception is printed and the frame goes on.</summary>
		public static object Call (object target, string method, params object[] args) {
			try {
				return target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
				return null;
			}
		}

		internal static void Later (MonoBehaviour by, string method, IEnumerator routine, float delay) {
			timers.Add ((by, Time.time + delay, method, routine));
		}

		internal static void Step (MonoBehaviour by, IEnumerator routine) {
			try {
				if (routine.MoveNext ())
					Later (by, null, routine, (routine.Current as WaitForSeconds)?.seconds ?? 0);
			} catch (Exception e) {
				Console.WriteLine (e);
			}
		}

		static IEnumerable<MonoBehaviour> Scripts () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		static void Wake () {
			while (true) {
				var next = Scripts ().Where (b => !b.awoken).ToList ();
				bool awake = next.Count > 0;
				if (!awake)
					next = Scripts ().Where (b => !b.started && b.enabled).ToList ();
				if (next.Count == 0)
					return;
				foreach (var b in next) {
					if (awake)
						b.awoken = true;
					else
						b.started = true;
					Call (b, awake ? "Awake" : "Start");
				}
			}
		}

		static void Send (string message) {
			foreach (var b in Scripts ())
				if (b.started && b.enabled && b && b.gameObject.activeInHierarchy)
					Call (b, message);
		}

		static void Load () {
			objects.ToList ().ForEach (o => o.Remove ());
			timers.Clear ();
			scene = pending;
			pending = -1;
			scenes [scene] ();
			Wake ();
		}
	}
}
