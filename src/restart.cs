using UnityEngine;

public class restart : MonoBehaviour {
	public GameObject pause;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Pause stops all scaled time: the spawn waits, Invokes and smoothDeltaTime movement all stop.
	/// </summary>
	public void onclick(){
		Time.timeScale = 0;
		pause.SetActive (true);
	}
	/// <summary>
	/// Restores normal speed and hides the pause panel.
	/// </summary>
	public void onclick2(){
		Time.timeScale = 1;
		pause.SetActive (false);
	}
}
