/*
 * Shop screen: loads the coin balance and bought counts from PlayerPrefs; each buy method, if at
 * least 1000 coins remain, adds a fixed pack and saves both the new count and the lower balance,
 * which PlayerScript adds to its starting ammo.
 */
using UnityEngine;
using UnityEngine.UI;

public class buyWeapon : MonoBehaviour {

	public Sprite bt1,bt2,bt3;
	public int coins,price;
	public int cur_uzi, cur_ak,cur_shotgun,cur_bomb;
	public Text coinText;

	// Use this for initialization
	void Start () {
		 coins = PlayerPrefs.GetInt ("cur_coins");
		cur_uzi = PlayerPrefs.GetInt ("UziBullet");
		cur_ak = PlayerPrefs.GetInt ("AkBullet");
		cur_shotgun = PlayerPrefs.GetInt ("ShotgunBullet");
		cur_bomb = PlayerPrefs.GetInt ("BombBullet");
	}
	
	// Update is called once per frame
	void Update () {
		coinText.text = coins.ToString ();
	}

	public void buyUzi(){

		if (coins >= 1000) {
			// Example: 2500 coins give 35 uzi rounds and 1500 coins, a second buy leaves 500, and
			// a third is refused.
			cur_uzi = cur_uzi + 35;
			PlayerPrefs.SetInt ("UziBullet", cur_uzi);
			coins = coins - 1000;
			PlayerPrefs.SetInt ("cur_coins", coins);
		
		}
	}

	public void buyAk(){
		
		if (coins >= 1000) {
			cur_ak = cur_ak + 25;
			PlayerPrefs.SetInt ("AkBullet", cur_ak);
			coins = coins - 1000;
			PlayerPrefs.SetInt ("cur_coins", coins);
			
		}
	}

	public void buyShotgun(){
		
		if (coins >= 1000) {
			cur_shotgun = cur_shotgun + 15;
			PlayerPrefs.SetInt ("ShotgunBullet", cur_shotgun);
			coins = coins - 1000;
			PlayerPrefs.SetInt ("cur_coins", coins);
			
		}
	}

	public void buyBomb(){
		
		if (coins >= 1000) {
			cur_bomb = cur_bomb + 3;
			PlayerPrefs.SetInt ("BombBullet", cur_bomb);
			coins = coins - 1000;
			PlayerPrefs.SetInt ("cur_coins", coins);
			
		}
	}

	public void play(){
		Application.LoadLevel ("Ingame");
	}


}
