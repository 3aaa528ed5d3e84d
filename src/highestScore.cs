using UnityEngine;
using UnityEngine.UI;
public class highestScore : MonoBehaviour {
	public Text hscore;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Promotes the last score to the stored best. A missing key reads as 0, so a first run
		// stores 0.
		if (PlayerPrefs.GetInt ("oldscore") > PlayerPrefs.GetInt ("highscore")) {
			PlayerPrefs.SetInt ("highscore", PlayerPrefs.GetInt ("oldscore"));
		}
		// Rebuilt every frame.
		hscore.text="Highest Score is "+ PlayerPrefs.GetInt("highscore").ToString();
	}
}
