/*
 * Drives one spawned enemy: Start sets its kind and base speed from the object name, Update pushes
 * it sideways and raises its speed by distance to the Player object, and collisions apply bullet
 * damage or a punch. The kind string from Start steers every later branch, and any other name
 * leaves it null, so none of those branches match. Death sets the animator's life to 0 and
 * disables the collider; a second later enemyDie pays 10 coins, counts the kill and destroys the
 * object.
 */
using UnityEngine;


public class enemyScript : MonoBehaviour {
	public int movespeed;
	public GameObject player;
	Animator anim;
	public AudioClip punchclip;
	public AudioSource audios;
	public AudioClip whistle;
	public AudioClip ouch;
	public int health = 100;
	public int x;
	string enemy;
	public Vector2 speed = new Vector2 (0, 0);
	float distance;
	bool detected;
	int xx = 1;
	public GameObject stone;
	void Awake(){
		Application.targetFrameRate = 300;
	}
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
		player = GameObject.Find ("Player");
		anim.SetInteger ("life", 1);
		audios = GameObject.Find ("Main Camera").GetComponent<AudioSource> ();
		x = 1;
		// Names must match exactly, including the (Clone) suffix that Instantiate adds.
		if(this.gameObject.name=="DrugLord(Clone)"){
			enemy = "druglord";
			movespeed = 0;
		}else if(this.gameObject.name=="Snatcher(Clone)"){
			enemy = "snatcher";
			movespeed = 10;
		}else if(this.gameObject.name=="Rapist(Clone)"){
			enemy = "rapist";
			movespeed = 25;
		}else if(this.gameObject.name=="Crocodile(Clone)"){
			enemy = "crocodile";
			movespeed = 5;
		}else if(this.gameObject.name=="BulletMan(Clone)"){
			enemy = "bulletman";
			movespeed = 25;
		}
	}
	// Update is called once per frame
	void Update () {
		// Velocity is zeroed and a new force is added every frame, so the push never builds up.
		// Negative movespeed moves right. For example, movespeed 10 at 0.016 s gives a force of
		// -16. A dead enemy gets no push.
		speed = new Vector2 (health > 0 ? -movespeed*Time.smoothDeltaTime*100 : 0, 0);
		rigidbody2D.velocity = Vector2.zero;
		rigidbody2D.AddForce (speed);
		// This block runs on every frame while dead; x keeps enemyDie to one call and the cry to
		// one play.
		if (health <= 0) {
			anim.SetInteger ("life", 0);
			this.collider2D.enabled = false;
			speed = new Vector2 (0*Time.smoothDeltaTime*100, 0);
			if(x==1){
				Invoke ("enemyDie", 1f);
				audios.PlayOneShot (ouch);
				x++;
			}
		}
				distance = Vector3.Distance (player.transform.position, this.transform.position);
		// Within 11 units each kind switches to its chase speed, while bulletman's -40 sends it
		// right instead.
		if (distance < 11) {
			anim.SetBool ("move", true);
			if (enemy == "druglord") {
				movespeed = 40;
			} else if (enemy == "snatcher") {
				movespeed = 50;
			} else if (enemy == "rapist") {
				movespeed = 60;
			} else if (enemy == "crocodile") {
				movespeed = 30;
			} else if (enemy == "bulletman") {
				movespeed = -40;
			}
		}
		// Plays only on frames whose distance lands in the 0.01-unit band just under 11.
		if(distance<11 && distance>10.99f){
			audios.PlayOneShot (whistle);
		}
		// Between 11 and 12 units an undetected snatcher retreats right at speed 60 with positive
		// x scale.
		if (distance > 11 && distance < 12) {
			if(enemy=="snatcher"){
				if(!detected){
					movespeed=-60;
					this.transform.localScale = new Vector2(0.8f,this.transform.localScale.y);
				}
			}else if(enemy=="rapist"){
				anim.SetBool("attacked",true);
				Invoke("rapistAttacked",0.5f);
				// xx allows one stone per enemy, while the attacked animation and rapistAttacked
				// are queued again on each frame spent in this band.
				if(xx==1){
					Instantiate(stone,this.transform.position,this.transform.rotation);
					xx++;
				}
				if(detected){
					movespeed=-60;
					this.transform.localScale = new Vector2(-0.8f,this.transform.localScale.y);
				}
			}else if(enemy=="bulletman"){
				anim.SetBool("attacked",true);
				Invoke("rapistAttacked",0.5f);
				if(xx==1){
					Instantiate(stone,this.transform.position,this.transform.rotation);
					xx++;
				}
			}
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.name == "Bullet(Clone)") {
			GetComponent<SpriteRenderer> ().color = Color.red;
			// Example with damage 30: health goes 100, 70, 40, 10, -20, so the fourth hit starts
			// the death sequence in Update.
			health = health - player.GetComponent<PlayerScript> ().damage;
			Invoke ("restore1", 0.3f);
			detected = true;
			anim.SetBool ("move", true);
			if (enemy == "druglord") {
				movespeed = 40;
			} else if (enemy == "snatcher") {
				movespeed = 50;
				if (detected) {
					this.transform.localScale = new Vector2 (-0.8f, this.transform.localScale.y);
				}
			} else if (enemy == "rapist") {
				movespeed = 60;
				if (detected) {
					this.transform.localScale = new Vector2 (-0.8f, this.transform.localScale.y);
				}
			} else if (enemy == "crocodile") {
				movespeed = 30;
			}
		}
		if (col.gameObject.name == "Player") {
			audios.PlayOneShot (punchclip);
			anim.SetBool ("attacked", true);
			// Contact with the player destroys this enemy a second later at any health, and
			// punchMove shifts the player 0.3 units left after 0.3 s.
			Destroy (this.gameObject, 1f);
			Invoke ("punchMove", 0.3f);
		}
	}
	void OnCollisionExit2D(Collision2D col){
		if (col.gameObject.name == "Player") {
			anim.SetBool ("attacked", false);
		}
	}
	void punchMove(){
		player.transform.position = new Vector3 (player.transform.position.x - 0.3f
		                                                      , player.transform.position.y, player.transform.position.z);
	}
	void restore1(){
		GetComponent<SpriteRenderer> ().color = Color.white;
	}
	void enemyDie(){
		player.GetComponent<PlayerScript> ().coin += 10;
		player.GetComponent<PlayerScript> ().enemyKilled++;

		Destroy (this.gameObject);
	}
	void rapistAttacked(){
		// Used by rapist and bulletman alike: sends the enemy right at speed 90, sets positive x
		// scale and ends the attacked animation.
		movespeed = -90;
		this.transform.localScale = new Vector2(0.8f,this.transform.localScale.y);
		anim.SetBool ("attacked", false);
	}
}
