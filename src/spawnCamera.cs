using UnityEngine;

/// <summary>
/// Leapfrogs cam2 forward as the player crosses this trigger.
/// </summary>
public class spawnCamera : MonoBehaviour {
	public GameObject cam2;
	Vector3 newpos;
	// Use this for initialization
	void Start () {
		newpos= new Vector3(0,0.51f,-10);
	}
	
	// Update is called once per frame
	void Update () {
		cam2.transform.position = cam2.transform.position;
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.name == "Player") {
			// Places cam2 one 17-unit step past the current offset. For example, on the first
			// entry x becomes 17.
			cam2.transform.position=new Vector3(newpos.x+17,newpos.y,newpos.z);
		}
	}
	void OnTriggerExit2D(Collider2D col){
		if (col.name == "Player") {
			// Advances on exit, so the next entry lands 17 further on.
			newpos.x+=17;
		}
	}
}
