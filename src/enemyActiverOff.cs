using UnityEngine;

public class enemyActiverOff : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "Enemy"){
			// Entering this trigger makes the enemy kinematic, so forces no longer move it.
			col.rigidbody2D.isKinematic = true;
		}
	}
}
