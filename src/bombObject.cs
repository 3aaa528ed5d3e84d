using UnityEngine;

public class bombObject : MonoBehaviour {

	public GameObject bomb;
	Vector3 pos;

	// Use this for initialization
	void Start () {
		rigidbody2D.velocity = new Vector2 (8, 5);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter2D(){
		// Each contact queues its own explode; destroying the bomb stops the rest.
		Invoke ("explode",2f);
	}

	void explode(){
		pos = new Vector3 (this.transform.position.x,2,-2);
		Instantiate (bomb, pos, Quaternion.identity);
		Destroy (this.gameObject);
	}
}
