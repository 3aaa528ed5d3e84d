/*
 * Shifts itself one unit left, receives one force of right units leftward and top units upward
 * scaled by frame time, and on entering Ground turns solid and is destroyed a second later.
 */
using UnityEngine;

public class bulletLossScript : MonoBehaviour {

	public Vector2 speed = new Vector2(0,0);
	public int right,top;

	// Use this for initialization
	void Start () {
		transform.position = new Vector2 (transform.position.x-1 ,transform.position.y);
		speed = new Vector2 (-right * Time.deltaTime * 100, top * Time.deltaTime * 100);
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.AddForce (speed);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.name == "Ground") {
			collider2D.isTrigger = false;
			Destroy (gameObject,1f);
		}



	}

}
