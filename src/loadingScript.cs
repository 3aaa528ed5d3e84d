/*
 * Shows one of seven preset quotes on a loading screen, then after two seconds enables the
 * camera's audio and destroys the quotes object. Start fills the strings, schedules toStart and
 * draws x, and Update rewrites the text from x on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadingScript : MonoBehaviour {

	public string words1;
	public string words2;
	public string words3;
	public string words4;
	public string words5;
	public string words6;
	public string words7;
	public Text txt;
	public int x;
	public AudioSource cam;
	public GameObject quotes;
	// Use this for initialization
	void Start () {
		words1 ="I do not care if I burn in hell,\n for as long as the people I serve\n live in paradise.";
		words2 ="We cannot stop corruption even if we want to.\n The worst spring of corruption is \n our constitution itself.";
		words3 ="I would restore death penalty by hanging.\n I will not spend money on electricity,\n A rope is enough.";
		words4 ="I could make this sacrifice if only to \n save this country from being fractured.";
		words5 ="A leader must be a terror to the few \n who are evil in order to protect the lives \n and well-being of the many who are good.";
		words6 ="One shot in the head will do it.";
		words7 ="Change is coming...";
		Invoke ("toStart", 2f);
		cam = cam.GetComponent<AudioSource> ();
		// Random.Range with int arguments excludes the upper bound, so x is 1 to 7 and one of the
		// seven branches in Update always matches.
		x = Random.Range (1, 8);
	}
	
	// Update is called once per frame
	void Update () {
				if(x==1){
					txt.text=words1;
				}else if(x==2){
					txt.text=words2;
				}else if(x==3){
					txt.text=words3;
				}else if(x==4){
					txt.text=words4;
				}else if(x==5){
					txt.text=words5;
				}else if(x==6){
					txt.text=words6;
				}else if(x==7){
					txt.text=words7;
				}
	}
	void toStart(){
		cam.enabled=true;
		Destroy (quotes);
	}
}
