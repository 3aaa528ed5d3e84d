using UnityEngine;

public class shareTo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The store URL is percent-encoded so it survives as a single parameter.
	/// </summary>
	public void toFb(){
		Application.OpenURL(@"https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.lanrania.duterteshootinggame");
	}
	public void toTwitter(){
		// Posts the encoded store link as the status text.
		Application.OpenURL(@"http://twitter.com/home?status=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.lanrania.duterteshootinggame");
	}
}
