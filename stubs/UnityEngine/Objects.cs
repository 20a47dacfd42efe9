// Stand-in for Unity's engine: objects, components, transforms, scripts and the frame loop.
// Nothing is drawn; the host program (the example) makes each scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Removal takes effect at once here, while Unity's Destroy takes effect only after the
		/// current Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is Component component) {
				component.gameObject.components.Remove (component);
			} else {
				Engine.objects.Remove ((GameObject) obj);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Only the flag changes here, while Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.FirstOrDefault (o => o.activeSelf && o.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component {
		public Vector3 position;
		/// <summary>Degrees, applied as Unity does: Z, then X, then Y.</summary>
		public Vector3 eulerAngles;
		readonly List<Transform> children = new List<Transform> ();

		public Vector3 forward => TransformDirection (Vector3.forward);

		public Transform GetChild (int index) => children [index];

		/// <summary>
		/// The transform is only added to the new parent's children, while Unity also takes it out
		/// of its previous parent's children.
		/// </summary>
		public void SetParent (Transform parent) {
			parent.children.Add (this);
		}

		public Vector3 TransformDirection (Vector3 v) {
			double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180, z = eulerAngles.z * Math.PI / 180;
			v = new Vector3 ((float) (v.x * Math.Cos (z) - v.y * Math.Sin (z)), (float) (v.x * Math.Sin (z) + v.y * Math.Cos (z)), v.z);
			v = new Vector3 (v.x, (float) (v.y * Math.Cos (x) - v.z * Math.Sin (x)), (float) (v.y * Math.Sin (x) + v.z * Math.Cos (x)));
			return new Vector3 ((float) (v.x * Math.Cos (y) + v.z * Math.Sin (y)), v.y, (float) (v.z * Math.Cos (y) - v.x * Math.Sin (y)));
		}

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			double pitch = -Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)), yaw = Math.Atan2 (d.x, d.z);
			// Angles are stored as computed, so yaw can be negative, as in -30.96, while Unity
			// reads eulerAngles back in the range 0 to 360.
			eulerAngles = new Vector3 ((float) (pitch * 180 / Math.PI), (float) (yaw * 180 / Math.PI), 0);
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}

		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll (i => i.script == this && i.method == methodName);
		}
	}

	/// <summary>
	/// The stand-in's player loop: the loaded scene's objects, the frame, and scene loading, which
	/// runs the new scene's first frame. The host sets makeScene to build a scene's content.
	/// </summary>
	public static class Engine {
		public const float step = 1 / 60f, fixedStep = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static Action<int> makeScene;
		public static bool quit;
		internal static int nextScene = -1;
		internal static readonly List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		static float fixedTime;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static void Load (int scene) {
			objects.Clear ();
			invokes.Clear ();
			touching.Clear ();
			Application.loadedLevel = scene;
			makeScene (scene);
		}

		public static void Frame () {
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var script in Scripts ().Where (s => !s.awoken)) {
				script.awoken = true;
				Call (script, "Awake");
			}
			foreach (var script in Scripts ().Where (s => s.awoken && !s.started)) {
				script.started = true;
				Call (script, "Start");
			}
			var running = Scripts ().Where (s => s.started).ToList ();
			float frameDelta = Time.deltaTime;
			Time.deltaTime = fixedStep;
			for (; fixedTime + fixedStep <= Time.time; fixedTime += fixedStep) {
				running.ForEach (s => Call (s, "FixedUpdate"));
			}
			Time.deltaTime = frameDelta;
			Triggers ();
			running.ForEach (s => Call (s, "Update"));
			foreach (var due in invokes.Where (i => i.time <= Time.time).ToList ()) {
				invokes.Remove (due);
				Call (due.script, due.method);
			}
			Input.touches = new Touch [0];
			Input.keysDown.Clear ();
			if (nextScene >= 0) {
				int scene = nextScene;
				nextScene = -1;
				Load (scene);
				Frame ();
			}
		}

		internal static List<Collider> Colliders () =>
			objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<Collider> ()).Where (c => c.enabled).ToList ();

		/// <summary>The scripts on the scene's active objects.</summary>
		public static List<MonoBehaviour> Scripts () => objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		static void Call (MonoBehaviour script, string method, params object [] args) {
			script.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke (script, args);
		}

		/// <summary>Calls OnTriggerEnter on both objects when a body's collider starts to overlap another.</summary>
		static void Triggers () {
			var colliders = Colliders ();
			var now = new HashSet<(Collider, Collider)> ();
			foreach (var a in colliders.Where (c => c.GetComponent<Rigidbody> () != null)) {
				foreach (var b in colliders.Where (c => c.gameObject != a.gameObject && a.Overlaps (c))) {
					now.Add ((a, b));
					if (!touching.Contains ((a, b))) {
						a.gameObject.components.OfType<MonoBehaviour> ().ToList ().ForEach (s => Call (s, "OnTriggerEnter", b));
						b.gameObject.components.OfType<MonoBehaviour> ().ToList ().ForEach (s => Call (s, "OnTriggerEnter", a));
					}
				}
			}
			touching = now;
		}
	}
}
