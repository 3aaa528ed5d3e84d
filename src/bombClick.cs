using UnityEngine;
using UnityEngine.UI;

public class bombClick : MonoBehaviour {
	
	public GameObject bomb,spawn,player;
	public Text bombText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		bombText.text = 'x' + player.GetComponent<PlayerScript>().bombCount.ToString ();
	}
	
	public void onclick(){
		// The count lives on PlayerScript, so pickups and shop bombs share it.
		if(player.GetComponent<PlayerScript>().bombCount>0){
			Instantiate (bomb, spawn.transform.position, Quaternion.identity);
			player.GetComponent<PlayerScript>().bombCount--;
		}
	}
}
