using UnityEngine;
using System.Collections;

/// <summary>
/// Shows obj1 for 2 s, then obj2 for 2 s, then loads the menu.
/// </summary>
public class splashScreenScript : MonoBehaviour {
	public GameObject obj1;
	public GameObject obj2;
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds (2f);
		obj1.SetActive (false);
		obj2.SetActive (true);
		yield return new WaitForSeconds(2f);
		// The scene name "menu" must match the build settings exactly, case included.
		Application.LoadLevel ("menu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
