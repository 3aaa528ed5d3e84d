// Stand-in for Unity's player loop (not part of Unity's API): holds the scene and steps it frame by
// frame as Unity would: Start, FixedUpdate, a plain 2D physics step with contact messages, Update,
// coroutines, Invoke calls and Destroy. Also makes prefabs and resets everything for the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		static readonly List<Invocation> invocations = new List<Invocation> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
		static int frame;

		class Invocation {
			public float due;
			public MonoBehaviour target;
			public MethodInfo method;
		}

		class Routine {
			public float due;
			public int frame;
			public MonoBehaviour owner;
			public IEnumerator body;
		}

		// A template outside the scene: never stepped, found or touched; Instantiate clones it in.
		public static GameObject Prefab (string name) {
			return new GameObject (name, true);
		}

		public static void Reset () {
			scene.Clear ();
			invocations.Clear ();
			routines.Clear ();
			contacts.Clear ();
			frame = 0;
			Time.time = Time.deltaTime = Time.smoothDeltaTime = 0;
			Time.timeScale = 1f;
			PlayerPrefs.DeleteAll ();
			Application.targetFrameRate = -1;
			Application.loadedLevelName = Application.openedURL = null;
			Application.quitRequested = false;
		}

		// Steps whole frames of the given length for about this many seconds of unscaled time.
		public static void Run (float seconds, float frameLength = 1f / 60) {
			for (int i = (int)Math.Round (seconds / frameLength); i > 0; i--) {
				Step (frameLength);
			}
		}

		public static void Step (float frameLength) {
			frame++;
			Time.deltaTime = Time.smoothDeltaTime = frameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Live ()) {
				if (!behaviour.started && behaviour.enabled) {
					behaviour.started = true;
					IEnumerator body = Call (behaviour, "Start") as IEnumerator;
					if (body != null) {
						Resume (new Routine { owner = behaviour, body = body });
					}
				}
			}
			if (Time.deltaTime > 0) {
				foreach (MonoBehaviour behaviour in Live ()) {
					// Unity runs FixedUpdate and physics at a fixed 0.02 s step, zero or several
					// times a frame; this stub runs each once per frame with the scaled frame
					// length.
					Call (behaviour, "FixedUpdate");
				}
				Physics ();
			}
			foreach (MonoBehaviour behaviour in Live ()) {
				if (behaviour.started) {
					Call (behaviour, "Update");
				}
			}
			foreach (Routine routine in routines.Where (r => r.frame < frame && r.due <= Time.time).ToList ()) {
				routines.Remove (routine);
				if (!Gone (routine.owner.gameObject)) {
					Resume (routine);
				}
			}
			foreach (Invocation invocation in invocations.Where (i => i.due <= Time.time).OrderBy (i => i.due).ToList ()) {
				invocations.Remove (invocation);
				// A name with no matching method is dropped silently here; Unity logs an error for
				// it.
				if (invocation.method != null) {
					Run (invocation.target, invocation.method, null);
				}
			}
			foreach (GameObject go in scene.Where (go => go.destroyAt <= Time.time).ToList ()) {
				Remove (go);
			}
		}

		internal static void Awake (Component component) {
			MonoBehaviour behaviour = component as MonoBehaviour;
			// Unlike Unity, an object that is inactive when a component is added never gets that
			// Awake later when it is activated.
			if (behaviour != null && component.gameObject.activeSelf) {
				Call (behaviour, "Awake");
			}
		}

		internal static void Invoke (MonoBehaviour target, string methodName, float delay) {
			invocations.Add (new Invocation { due = Time.time + delay, target = target, method = Method (target, methodName) });
		}

		internal static void Destroy (GameObject go, float delay) {
			if (!go.isPrefab) {
				go.destroyAt = Math.Min (go.destroyAt, Time.time + delay);
			}
		}

		// Copies every component with its field values; references to the original object or its
		// components are pointed at the copy's, as Unity does.
		internal static GameObject Clone (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name + "(Clone)", true);
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			copy.components.Clear ();
			Dictionary<object, object> map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance) { { original, copy } };
			foreach (Component component in original.components) {
				Component clone = component.Copy ();
				clone.gameObject = copy;
				copy.components.Add (clone);
				map[component] = clone;
			}
			foreach (Component clone in copy.components) {
				for (Type type = clone.GetType (); type != typeof (Object); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue (clone);
						object mapped;
						if (value != null && map.TryGetValue (value, out mapped)) {
							field.SetValue (clone, mapped);
						}
					}
				}
				MonoBehaviour behaviour = clone as MonoBehaviour;
				if (behaviour != null) {
					behaviour.started = false;
				}
			}
			copy.transform = (Transform)map[original.transform];
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.isPrefab = false;
			scene.Add (copy);
			foreach (Component clone in copy.components.ToList ()) {
				Awake (clone);
			}
			return copy;
		}

		static bool Gone (GameObject go) {
			return go.destroyed || go.destroyAt <= Time.time;
		}

		static void Remove (GameObject go) {
			scene.Remove (go);
			go.destroyed = true;
			invocations.RemoveAll (i => i.target.gameObject == go);
			routines.RemoveAll (r => r.owner.gameObject == go);
			contacts.RemoveWhere (pair => pair.Item1.gameObject == go || pair.Item2.gameObject == go);
		}

		static List<MonoBehaviour> Live () {
			return scene.Where (go => go.activeSelf).SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Resume (Routine routine) {
			if (routine.body.MoveNext ()) {
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.due = Time.time + (wait != null ? wait.seconds : 0f);
				routine.frame = frame;
				routines.Add (routine);
			}
		}

		// Non-kinematic bodies take the forces added since the last step (force / mass x dt; no
		// gravity) and move by their velocity. Overlapping enabled boxes are in contact: Enter on the
		// step the contact begins, Exit when they part; Trigger when either box is a trigger.
		static void Physics () {
			float dt = Time.deltaTime;
			List<GameObject> active = scene.Where (go => go.activeSelf).ToList ();
			foreach (GameObject go in active) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D> ();
				if (body == null) {
					continue;
				}
				if (!body.isKinematic) {
					if (body.mass > 0) {
						body.velocity = new Vector2 (body.velocity.x + body.force.x / body.mass * dt, body.velocity.y + body.force.y / body.mass * dt);
					}
					Vector3 p = go.transform.position;
					go.transform.position = new Vector3 (p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
				}
				body.force = Vector2.zero;
			}
			List<BoxCollider2D> boxes = active.Select (go => go.GetComponent<BoxCollider2D> ()).Where (box => box != null && box.enabled).ToList ();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					// Unity needs a Rigidbody2D on one side and pushes solid boxes apart; here any
					// two overlapping enabled boxes make a contact and go on overlapping.
					if (Overlap (boxes[i], boxes[j])) {
						now.Add ((boxes[i], boxes[j]));
					}
				}
			}
			HashSet<(BoxCollider2D, BoxCollider2D)> before = contacts;
			contacts = now;
			foreach ((BoxCollider2D, BoxCollider2D) pair in now.Where (pair => !before.Contains (pair)).ToList ()) {
				Touch (pair.Item1, pair.Item2, "Enter");
			}
			foreach ((BoxCollider2D, BoxCollider2D) pair in before.Where (pair => !now.Contains (pair) && !pair.Item1.gameObject.destroyed && !pair.Item2.gameObject.destroyed)) {
				Touch (pair.Item1, pair.Item2, "Exit");
			}
		}

		static bool Overlap (BoxCollider2D a, BoxCollider2D b) {
			Vector3 pa = a.transform.position, pb = b.transform.position;
			// Boxes here are axis-aligned and ignore localScale and rotation, so an enemy with
			// localScale.x -0.8 keeps its full 1-unit box; Unity scales and turns the box with its
			// transform.
			return Math.Abs (pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Math.Abs (pa.y - pb.y) < (a.size.y + b.size.y) / 2;
		}

		static void Touch (BoxCollider2D a, BoxCollider2D b, string phase) {
			bool trigger = a.isTrigger || b.isTrigger;
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
			Send (a.gameObject, message, trigger ? (object)b : new Collision2D { gameObject = b.gameObject });
			Send (b.gameObject, message, trigger ? (object)a : new Collision2D { gameObject = a.gameObject });
		}

		static void Send (GameObject go, string message, object argument) {
			foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo method = Method (behaviour, message);
				if (method != null) {
					Run (behaviour, method, method.GetParameters ().Length == 0 ? null : new[] { argument });
				}
			}
		}

		static object Call (MonoBehaviour behaviour, string message) {
			if (!behaviour.enabled || !behaviour.gameObject.activeSelf || behaviour.gameObject.destroyed) {
				return null;
			}
			MethodInfo method = Method (behaviour, message);
			return method == null ? null : Run (behaviour, method, null);
		}

		static MethodInfo Method (MonoBehaviour behaviour, string name) {
			return behaviour.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		// Exceptions from the scripts come out as they were thrown.
		static object Run (MonoBehaviour behaviour, MethodInfo method, object[] arguments) {
			try {
				return method.Invoke (behaviour, arguments);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}
	}
}
