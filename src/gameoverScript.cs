using UnityEngine;

/// <summary>
/// Plays the laugh once on the first frame, then quiets the shared camera source.
/// </summary>
public class gameoverScript : MonoBehaviour {
	public AudioSource audios;
	public AudioClip laugh;
	int x = 1;
	// Use this for initialization
	void Start () {
		audios = GameObject.Find ("Main Camera").GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (x == 1) {
			audios.PlayOneShot (laugh);
			x++;
			// This lowers the volume for everything later played on the main camera source.
			audios.volume = 0.2f;
		}
	}
}
