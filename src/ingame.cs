using UnityEngine;

public class ingame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void onclick(){
			// Share link for the store page. The target URL is appended to the sharer unencoded.
			Application.OpenURL(@"https://www.facebook.com/sharer/sharer.php?u=" +
			                    "https://play.google.com/store/apps/details?id=com.lanrania.duterteshootinggame");
	}
	public void onclick2(){
		// Loads the scene named "Backup", which must be in the build settings.
		Application.LoadLevel ("Backup");
	}
}
