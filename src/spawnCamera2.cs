/*
 * Moves cam1 to 34 units past a stored x when the Player enters this trigger; each exit adds 17,
 * so successive entries give x 34, 51, 68.
 */
using UnityEngine;

public class spawnCamera2 : MonoBehaviour {
	public GameObject cam1;
	Vector3 newpos;
	// Use this for initialization
	void Start () {
		newpos= new Vector3(0,0.51f,-10);
	}
	
	// Update is called once per frame
	void Update () {
		cam1.transform.position = cam1.transform.position;
		Debug.Log (newpos.x);
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.name == "Player") {
			cam1.transform.position=new Vector3(newpos.x+34,newpos.y,newpos.z);
		}
	}
	void OnTriggerExit2D(Collider2D col){
		if (col.name == "Player") {
			newpos.x+=17;
		}
	}
}
