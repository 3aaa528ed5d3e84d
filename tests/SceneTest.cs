using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the stand-in's one static scene, so they run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene at time 0, with no PlayerPrefs and nothing recorded.
/// </summary>
public abstract class SceneTest {
	protected const float Frame = 1f / 60;

	protected SceneTest () {
		Engine.Reset ();
	}

	protected static T Make<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	protected static GameObject Box (string name, float x, float y, bool trigger) {
		GameObject box = new GameObject (name);
		box.transform.position = new Vector3 (x, y, 0);
		box.AddComponent<BoxCollider2D> ().isTrigger = trigger;
		return box;
	}

	protected static GameObject Spawn (GameObject prefab, float x, float y) {
		return (GameObject)Object.Instantiate (prefab, new Vector3 (x, y, 0), Quaternion.identity);
	}

	protected static List<GameObject> Named (string name) {
		return GameObject.FindGameObjectsWithTag ("Untagged").Where (go => go.name == name).ToList ();
	}
}
