/*
 * Scrolls a texture sideways by adding speed × deltaTime to its offset each physics step, keeping
 * the offset under 1 with modulo.
 */
using UnityEngine;

public class ScrollScript : MonoBehaviour {

	Material currentMaterial;
	float offset;
	public float speed;
	public GameObject player;
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");
		currentMaterial = renderer.material;
	}
	
	void FixedUpdate()
	{
	


		offset += speed*Time.deltaTime;
		offset = offset%1;


		currentMaterial.mainTextureOffset = new Vector2(offset,0);
		
	}
}
