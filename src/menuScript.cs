using UnityEngine;

public class menuScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each scene name must match a scene in the build settings.
	/// </summary>
	public void onStart(){
		Application.LoadLevel ("Ingame");
	}
	public void onShop(){
		Application.LoadLevel ("Shop");
	}
	public void onQuit(){
		Application.Quit ();
	}
	public void onDev(){
		Application.LoadLevel ("Developer");
	}
	public void onRate(){
		// The market scheme opens the store app and works only where one is installed.
		Application.OpenURL ("market://details?id=com.lanrania.duterteshootinggame");
	}
}
