/*
 * Bullet that reverses direction when the player's x scale is negative, flies at constant speed
 * with a random vertical drift, turns into a trigger after 0.3 seconds and is destroyed on
 * collision or at bulletStopper.
 */
using UnityEngine;

public class bulletScript : MonoBehaviour {
	public float speed = 40;
	public float random;
	public GameObject player;

	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");
		// Integer Range gives a whole number from -3 to 4, fixed for this bullet's life.
		random = Random.Range (-3, 5);
		if (player.GetComponent<PlayerScript>().transform.localScale.x < 0) {
			speed = -speed;
		}
		Invoke ("destroyCol", 0.3f);
	}


	// Update is called once per frame
	void Update () {
		rigidbody2D.velocity = new Vector2 (speed, random);
		if(player.GetComponent<PlayerScript>().pistol == true){
			rigidbody2D.mass = 0;	
		}else if(player.GetComponent<PlayerScript>().uzi == true){

			rigidbody2D.mass = 0;
		}else if(player.GetComponent<PlayerScript>().ak == true){

			rigidbody2D.mass = 0.3f;
		}else if(player.GetComponent<PlayerScript>().shotgun == true){

			rigidbody2D.mass = 1;
		}
	}

	void OnCollisionEnter2D(Collision2D col){
		speed = 0;
		Destroy (gameObject,0f);
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.name == "bulletStopper") {
			Destroy (gameObject,0.05f);
		}
	}

	void destroyCol(){
		collider2D.isTrigger = true;
	}

	

}
