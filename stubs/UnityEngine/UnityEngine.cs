// Stand-in for Unity's UnityEngine API (Unity itself can't be had here): the objects, components,
// values and static services that the scripts in src/ call, plainly, plus the few reads that the
// example and the tests need (the level asked for, the URL opened, quit, the clips played).
// Engine.cs runs the scene frame by frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only GameObjects are accepted here; Unity also instantiates from a component and
			// returns the matching component of the clone.
			return Engine.Clone ((GameObject)original, position, rotation);
		}

		public static void Destroy (Object obj) {
			Destroy (obj, 0f);
		}

		public static void Destroy (Object obj, float t) {
			// Only GameObjects can be destroyed here; Unity can also destroy a single component.
			Engine.Destroy ((GameObject)obj, t);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool isPrefab, destroyed;
		internal float destroyAt = float.PositiveInfinity;
		public string tag = "Untagged";

		public bool activeSelf { get; internal set; }
		public Transform transform { get; internal set; }

		public GameObject (string name) : this (name, false) {
		}

		internal GameObject (string name, bool prefab) {
			this.name = name;
			isPrefab = prefab;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			if (!prefab) {
				Engine.scene.Add (this);
			}
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (!isPrefab) {
				Engine.Awake (component);
			}
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public void SetActive (bool value) {
			// Only the flag changes here; Unity also runs OnEnable or OnDisable.
			activeSelf = value;
		}

		public static GameObject Find (string name) {
			return Engine.scene.Find (go => go.activeSelf && go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.scene.FindAll (go => go.activeSelf && go.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		// A clone's copy: every field as the original has it, then what a clone must not share.
		internal Component Copy () {
			Component copy = (Component)MemberwiseClone ();
			copy.Unshare ();
			return copy;
		}

		internal virtual void Unshare () {
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.Invoke (this, methodName, time);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public sealed class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1f;
		public bool isKinematic;
		internal Vector2 force;

		public void AddForce (Vector2 force) {
			this.force = new Vector2 (this.force.x + force.x, this.force.y + force.y);
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public sealed class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision2D {
		public GameObject gameObject { get; internal set; }
	}

	public class Renderer : Component {
		public Material material = new Material ();

		internal override void Unshare () {
			material = new Material { mainTextureOffset = material.mainTextureOffset };
		}
	}

	public sealed class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class Material : Object {
		public Vector2 mainTextureOffset;

		internal Material () {
		}
	}

	public sealed class Sprite : Object {
	}

	public sealed class AudioClip : Object {
	}

	public sealed class Animator : Behaviour {
		Dictionary<string, object> parameters = new Dictionary<string, object> ();

		public void SetInteger (string name, int value) { parameters[name] = value; }
		public void SetFloat (string name, float value) { parameters[name] = value; }
		public void SetBool (string name, bool value) { parameters[name] = value; }
		public void SetTrigger (string name) { parameters[name] = true; }
		public int GetInteger (string name) { return Get<int> (name); }
		public float GetFloat (string name) { return Get<float> (name); }
		public bool GetBool (string name) { return Get<bool> (name); }

		T Get<T> (string name) {
			object value;
			return parameters.TryGetValue (name, out value) ? (T)value : default (T);
		}

		internal override void Unshare () {
			parameters = new Dictionary<string, object> (parameters);
		}
	}

	public sealed class AudioSource : Behaviour {
		public float volume = 1f;
		// Not Unity's: what this source has played, in order.
		public List<AudioClip> playedClips = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip) {
			playedClips.Add (clip);
		}

		internal override void Unshare () {
			playedClips = new List<AudioClip> ();
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance (Vector3 a, Vector3 b) {
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)Math.Sqrt (dx * dx + dy * dy + dz * dz);
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Random {
		static readonly System.Random generator = new System.Random ();

		// The upper bound is excluded, as in Unity's integer Range.
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class Application {
		public static int targetFrameRate = -1;
		public static string loadedLevelName { get; internal set; }
		// Not Unity's: the URL last opened and whether quit was asked for.
		public static string openedURL { get; internal set; }
		public static bool quitRequested { get; internal set; }

		public static void LoadLevel (string name) {
			// Only records the name, unlike Unity, which loads that scene; the current scene keeps
			// running.
			loadedLevelName = name;
		}

		public static void Quit () {
			// Only records the request, while a built Unity player closes.
			quitRequested = true;
		}

		public static void OpenURL (string url) {
			// Records the URL only; Unity hands it to the system to open.
			openedURL = url;
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory, unlike Unity, which saves them between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
