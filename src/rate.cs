using UnityEngine;

public class rate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Opens the store page through the market scheme, which needs a store app.
	/// </summary>
	public void onclick(){
		Application.OpenURL("market://details?id=com.lanrania.duterteshootinggame");
	}
}
