/*
 * Pickup that picks one of four rewards at start and shows its sprite; when the object named
 * Player touches it, it plays a sound, adds ammo or bombs to PlayerScript and destroys itself.
 */
using UnityEngine;


public class bonusItemScript : MonoBehaviour {

	public GameObject player;
	public Vector2 speed = new Vector2(0,0);
	int x;
	public Sprite uzi,ak,shotgun,bomb;
	public SpriteRenderer rend;
	public AudioSource audios;
	public AudioClip collect;

	// Use this for initialization
	void Start () {
		audios = GameObject.Find ("Main Camera").GetComponent<AudioSource>();
		player = GameObject.Find ("Player");
		// Integer Random.Range excludes the upper bound, so x is 1 to 4, each value choosing one
		// reward.
		x = Random.Range (1, 5);
		rend = GetComponent<SpriteRenderer> ();

		if(x==1){
			rend.sprite = uzi;

		}else if(x==2){
			rend.sprite = ak;

		}else if(x==3){
			rend.sprite = shotgun;
		}else if(x==4){
			rend.sprite = bomb;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.name == "Player") {
			audios.PlayOneShot(collect);
		if(x == 1){
					player.GetComponent<PlayerScript>().bulletCount2 += 25;
			
				}else if(x == 2){
					player.GetComponent<PlayerScript>().bulletCount3 +=15;
			
		}else if(x == 3){
					

					player.GetComponent<PlayerScript>().bulletCount4 +=10;
				}
				else if(x == 4){
					player.GetComponent<PlayerScript>().bombCount +=3;
				
				}

			Destroy(this.gameObject);
		}
		




	}
}
