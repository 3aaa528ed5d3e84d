using UnityEngine;

public class developerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The scene named menu must be in the build settings.
	/// </summary>
	public void toStart(){
		Application.LoadLevel ("menu");
	}
}
