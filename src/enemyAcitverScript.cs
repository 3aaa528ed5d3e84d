using UnityEngine;

public class enemyAcitverScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "Enemy"){
			// Enemies entering this trigger stop being kinematic and come under physics.
			col.rigidbody2D.isKinematic = false;
		}
	}
}
