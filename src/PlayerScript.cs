/*
 * Controls the 2D player: UI buttons call left, right, onFire, fireoff and switchWeapon to set
 * flags, and Update turns those flags into physics forces. Each frame Update also loads the
 * selected weapon's fire rate, damage, muzzle point, sprite and ammo text from the cur_weapon
 * string, and calls spawnBullet while firing. Starting ammo and bombs are fixed amounts plus
 * counts stored in PlayerPrefs, and the coin balance is written back every frame. Collisions lower
 * health, and at zero gover and then loadAds show game-over panels and the interstitial requested
 * in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;

public class PlayerScript : MonoBehaviour {

	private BannerView bannerView;
	private InterstitialAd interstitial;
	/// <summary>
	/// Start sets pistol true and the other three false; bulletScript reads these to pick bullet
	/// mass, and this class does not change them on a switch.
	/// </summary>
	public bool pistol,uzi,ak,shotgun;
	public bool pistolx = true;
	public bool uzix = true;
	public bool akx = true;
	public bool shotgunx = true;
	public Sprite[] gunsprite;
	public Sprite gunSelected;
	/// <summary>
	/// Seconds between shots, set every frame in Update; NextFire is the earliest Time.time at
	/// which spawnBullet may shoot again.
	/// </summary>
	private float FireRate;
	private float NextFire;
	public Text coinText;
	public GameObject weapons;
	/// <summary>
	/// 1 to 4 for pistol, uzi, ak and shotgun; sent to the weapons animator as a positive value
	/// while shooting and negated on release or switch.
	/// </summary>
	public int weaponNum;
	public int damage;
	private Vector2 speed;
	public int movespeed;
	bool leftpress = false;
	bool rightpress = false;
	Vector2 speedzero = new Vector2(0, 0);
	public Transform bulletpoint1,bulletpoint2,bulletpoint3,bulletpoint4,bulletpoint;
	public GameObject bullet;
	public Animator animator;
	public AudioClip pistolclip,uziclip,akclip,shotgunclip,reloadclip,bulletDrop;
	public AudioSource audios;
	public Text bulletCounts;
	/// <summary>
	/// Ammo for pistol, uzi, ak and shotgun in that order; only the last three are spent, and
	/// bulletCount1 is only displayed.
	/// </summary>
	public int bulletCount1,bulletCount2,bulletCount3,bulletCount4;
	public Image weaponSprite;
	public Sprite pistolSprite,uziSprite,akSprite,shotgunSprite;
	public GameObject firebt;
	private bool firing;
	public float cur_health,max_health = 100f;
	public Image healthBar;
	public GameObject enemy;
	public Transform enemypoint;
	public string cur_weapon;
	/// <summary>
	/// weapon_count limits how many weapons switchWeapon cycles through; onFire sets a to 1 to arm
	/// the separate pistol shot in spawnBullet.
	/// </summary>
	public int weapon_count,coin,a;
	public int enemy_count;
	/// <summary>
	/// When true, Update pushes the player right; fireoff sets it 0.1 seconds after release and
	/// onFire clears it.
	/// </summary>
	public bool moving;
	public int bombCount;
	public Text enemykill;
	public int enemyKilled;
	public GameObject gameover;
	public Text score;
	public GameObject tatlo,panelbibe;

	void Awake()
	{
		Application.targetFrameRate = 300;
	}

	// Use this for initialization
	void Start () {
		RequestInterstitial ();
		GetComponent<Animator> ().SetInteger ("health", 100);
		bulletCount2 = 15;
		bulletCount3 = 10;
		bulletCount4 = 5;
		bombCount = 1;

		// Adds counts bought in the shop, so one uzi purchase storing UziBullet 35 gives 15 + 35 =
		// 50; this class only reads these keys, so rounds fired do not lower them.
		bulletCount2 += PlayerPrefs.GetInt("UziBullet");
		bulletCount3 += PlayerPrefs.GetInt("AkBullet");
		bulletCount4 += PlayerPrefs.GetInt("ShotgunBullet");
		bombCount += PlayerPrefs.GetInt("BombBullet");

		cur_health = max_health;
		pistol = true;
		ak = false;
		uzi = false;
		shotgun = false;
		weapon_count = PlayerPrefs.GetInt ("weaponNumber");
		// weapon_count ends as 4, so switchWeapon cycles all four weapons, and play starts with
		// the uzi selected.
		weapon_count = 4;
		cur_weapon = "uzi";
		coin = PlayerPrefs.GetInt ("cur_coins");
		moving = false;
	}
	
	// Update is called once per frame
	void Update () {
		// At 60 frames per second smoothDeltaTime is about 0.0167, so the auto-advance force is 40
		// × 0.0167 × 100 ≈ 67.
		if (moving == true) {
			speed = new Vector2 (40 * Time.smoothDeltaTime * 100, 0);
			// Velocity is cleared before each push so speed does not carry over from earlier
			// frames.
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.AddForce (speed);
		}

		// Right uses movespeed, while left uses a fixed 40 with factor 150, about 100 at 60 frames
		// per second, so the two directions can differ.
		if (rightpress == true) {
			speed = new Vector2 (movespeed * Time.smoothDeltaTime * 100, 0);
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.AddForce (speed);
		} else {
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.AddForce (speedzero);
		}
		
		
		if (leftpress == true) {
			speed = new Vector2 (-40 * Time.smoothDeltaTime * 150, 0);
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.AddForce (speed);
		} else {
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.AddForce (speedzero);
		}

		// At most one block matches; an unknown name keeps last frame's settings. The uzi's 0.15
		// second rate allows about 6.7 shots per second, the pistol's 0.5 allows 2.
		if (cur_weapon == "pistol") {
			FireRate = 0.5f;
			gunSelected = gunsprite [0];
			weaponNum = 1;
			bulletpoint = bulletpoint1;
			weaponSprite.sprite = pistolSprite;
			bulletCounts.text = bulletCount1.ToString ();
			damage = 20;
		}
		
		if (cur_weapon == "uzi") {
			FireRate = 0.15f;
			gunSelected = gunsprite [1];
			weaponNum = 2;
			bulletpoint = bulletpoint2;
			bulletCounts.text = bulletCount2.ToString ();
			weaponSprite.sprite = uziSprite;
			damage = 15;
		}

		if (cur_weapon == "ak") {
			FireRate = 0.2f;
			gunSelected = gunsprite [2];
			weaponNum = 3;
			bulletpoint = bulletpoint3;
			bulletCounts.text = bulletCount3.ToString ();
			weaponSprite.sprite = akSprite;
			damage = 20;
		}

		if (cur_weapon == "shotgun") {
			FireRate = 0.5f;
			gunSelected = gunsprite [3];
			weaponNum = 4;
			bulletpoint = bulletpoint4;
			bulletCounts.text = bulletCount4.ToString ();
			weaponSprite.sprite = shotgunSprite;
			damage = 50;
		}

		//spawning bullet....................

		if (firing == true) {
			// Called every frame while held; the NextFire check inside spawnBullet sets the real
			// rate, which makes held fire automatic.
			Invoke ("spawnBullet", 0);
		}
		firebt.SetActive(true);
		// Saves the public coin field every frame, so coins added to it are stored within a frame.
		PlayerPrefs.SetInt ("cur_coins", coin);
		coinText.text = PlayerPrefs.GetInt ("cur_coins").ToString ();


		//game over ..........
		if (cur_health == 0 || cur_health < 0) {
			GetComponent<Animator>().SetInteger("health",0);
			Invoke("gover",0.3f);
			collider2D.isTrigger = true;
			cur_health = 1;
			PlayerPrefs.SetInt("oldscore", enemyKilled);
			score.text = PlayerPrefs.GetInt("oldscore").ToString();
		
		}

		enemykill.text = enemyKilled.ToString ();
	}

	   public void left(){
		leftpress = true;
		animator.SetFloat ("Speed", 0.1f);


	}

	public void leftnot(){
		leftpress = false;
		animator.SetFloat ("Speed", 0);

	}


	public void right(){
		rightpress = true;
		animator.SetFloat ("Speed", 0.1f);

	}

	public void rightnot(){
		rightpress = false;
		animator.SetFloat ("Speed", 0);

	}



	/// <summary>
	/// Starts held fire, arms the single pistol shot and stops auto-advance until fireoff.
	/// </summary>
	public void onFire(){

		firing = true;
		a = 1;
	    moving = false;
	}

	void spawnBullet(){

		// These empty branches skip the shot when the selected weapon's ammo is 0, so an empty
		// uzi, ak or shotgun stays selected and silent until switched.
		if (cur_weapon == "uzi" && bulletCount2 == 0) {

		} else if (cur_weapon == "ak" && bulletCount3 == 0) {
		} else if (cur_weapon == "shotgun" && bulletCount4 == 0) {
		} else if (Time.time > NextFire) {

			// Spends one round from the selected weapon's counter; the pistol has no counter and
			// is never spent.
			if (cur_weapon == "uzi") {
				if (bulletCount2 <= 0) {
					bulletCount2 = 0;
					cur_weapon = "pistol";
				} else {
					bulletCount2--;

				}
			}

			if (cur_weapon == "ak") {
				if (bulletCount3 <= 0) {
					bulletCount3 = 0;
					cur_weapon = "pistol";

				} else {
					bulletCount3--;
				}

			}

			if (cur_weapon == "shotgun") {
				if (bulletCount4 <= 0) {
					bulletCount4 = 0;
					cur_weapon = "pistol";
					
				} else {
					bulletCount4--;
				}
				
			}

			if (cur_weapon == "pistol") {
				audios.PlayOneShot(pistolclip);
			} else if (cur_weapon == "uzi") {
				audios.PlayOneShot(uziclip);
			} else if (cur_weapon == "ak") {
				audios.PlayOneShot (akclip);
			} else if (cur_weapon == "shotgun") {
				audios.PlayOneShot (shotgunclip);
			}
			
			animator.SetTrigger ("Fire");
			// A shotgun fired at Time.time 10.0 sets NextFire to 10.5, so calls before then fire
			// nothing.
			NextFire = Time.time + FireRate;
			Instantiate (bullet, bulletpoint.transform.position, bulletpoint.transform.rotation);
			weapons.GetComponent<Animator> ().SetInteger ("weapon", weaponNum);
			Invoke("bulletDropsound",2f);



		}


			
		// Needs a to be 1 and Time.time past NextFire; a++ limits it to one shot per onFire.
		if (a == 1 && cur_weapon == "pistol") {

			if (Time.time > NextFire) {

				audios.PlayOneShot (pistolclip);
				animator.SetTrigger ("Fire");
				NextFire = Time.time + FireRate;
				Instantiate (bullet, bulletpoint.transform.position, bulletpoint.transform.rotation);
				weapons.GetComponent<Animator> ().SetInteger ("weapon", weaponNum);
				Invoke("bulletDropsound",2f);
				a++;
			}
			


		}
		
	}
	void bulletDropsound(){
		
		audios.PlayOneShot (bulletDrop);
	}

	/// <summary>
	/// Sends the negative weapon number to the weapons animator and resumes auto-advance after 0.1
	/// seconds.
	/// </summary>
	public void fireoff(){
		firing = false;
		Invoke ("movingTrue", 0.1f);
		weapons.GetComponent<Animator> ().SetInteger ("weapon", -weaponNum);
	}


	/// <summary>
	/// Enemy contact costs 20 only while the touching enemy has health left. Stones and enemy
	/// bullets cost 35 and are matched by clone name.
	/// Example: 100 → 80 gives a fill of 0.8.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Enemy") {

			if (col.gameObject.GetComponent<enemyScript>().health>0){
				cur_health -= 20;
				healthBar.fillAmount = cur_health / max_health;
			}


		}else if(col.gameObject.name == "Stone(Clone)"){

			cur_health -= 35;
			healthBar.fillAmount = cur_health / max_health;
		}

		else if(col.gameObject.name == "bulletManObj(Clone)"){
			
			cur_health -= 35;
			healthBar.fillAmount = cur_health / max_health;
		}




	}

	/// <summary>
	/// Moves cur_weapon to the next of the first weapon_count weapons in the order pistol, uzi, ak,
	/// shotgun, wrapping to pistol, and sends its negative number to the animator. A weapon outside
	/// that set stays selected, though the reload sound still plays.
	/// </summary>
	public void switchWeapon(){
		audios.PlayOneShot (reloadclip);
		if (weapon_count == 1) {
			if(cur_weapon == "pistol"){
				cur_weapon = "pistol";
				weapons.GetComponent<Animator> ().SetInteger ("weapon", -1);
			}

		}


		if (weapon_count == 2) {
			if(cur_weapon == "pistol"){
				cur_weapon = "uzi";
				weapons.GetComponent<Animator> ().SetInteger ("weapon", -2);
			}else if(cur_weapon == "uzi"){
				cur_weapon = "pistol";
				weapons.GetComponent<Animator> ().SetInteger ("weapon", -1);
			}
			


		} 

		if (weapon_count == 3) {
			if(cur_weapon == "pistol"){
				cur_weapon = "uzi";
				weapons.GetComponent<Animator> ().SetInteger ("weapon", -2);
			}else if(cur_weapon == "uzi"){
				cur_weapon = "ak";
				weapons.GetComponent<Animator> ().SetInteger ("weapon", -3);
			}else if(cur_weapon == "ak"){
				cur_weapon = "pistol";
				weapons.GetComponent<Animator> ().SetInteger ("weapon", -1);
			}

		}

		if (weapon_count == 4) {
			if(cur_weapon == "pistol"){
				cur_weapon = "uzi";
				weapons.GetComponent<Animator> ().SetInteger ("weapon", -2);
			}else if(cur_weapon == "uzi"){
				cur_weapon = "ak";
				weapons.GetComponent<Animator> ().SetInteger ("weapon", -3);
			}else if(cur_weapon == "ak"){
				cur_weapon = "shotgun";
				weapons.GetComponent<Animator> ().SetInteger ("weapon", -4);
			}else if(cur_weapon == "shotgun"){
				cur_weapon = "pistol";
				weapons.GetComponent<Animator> ().SetInteger ("weapon", -1);
			}

		} 
	}

	public void anims(){
		firebt.GetComponent<Animator>().enabled = true;
		firebt.GetComponent<Animator>().SetTrigger("firing");

	}

	void movingTrue(){
		moving = true;
	}

	/// <summary>
	/// Shows the tatlo panel and the interstitial if loaded, then hands over to loadAds after 6
	/// seconds.
	/// </summary>
	void gover(){
		tatlo.SetActive(true);
		ShowInterstitial ();
		Invoke ("loadAds",6f);
	}

	/// <summary>
	/// Sets timeScale to 0, which pauses physics and any Invoke still waiting on scaled time.
	/// </summary>
	void loadAds(){
		tatlo.SetActive(false);
		gameover.SetActive(true);
		ShowInterstitial ();
		Time.timeScale = 0f;
	}

	private void RequestBanner()
	{
		string ADUNIT_ID = "ca-app-pub-0000000000000000/0000000000";


		// Create a smart banner at the top of the screen.
		this.bannerView = new BannerView(ADUNIT_ID, AdSize.SmartBanner, AdPosition.Top);
		// Register for ad events.
		this.bannerView.AdLoaded += this.HandleAdLoaded;
		this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
		this.bannerView.AdOpened += this.HandleAdOpened;
		this.bannerView.AdClosing += this.HandleAdClosing;
		this.bannerView.AdClosed += this.HandleAdClosed;
		this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;
		
		// Load a banner ad.
		this.bannerView.LoadAd(this.createAdRequest());
	}
	
	

	/// <summary>
	/// Called once from Start so the ad loads during play; ShowInterstitial shows it only once
	/// loading has finished.
	/// </summary>
	private void RequestInterstitial()
	{
		string ADUNIT_ID = "ca-app-pub-0000000000000000/1111111111";
		
		// Create an interstitial.
		this.interstitial = new InterstitialAd(ADUNIT_ID);
		
		// Register for ad events.
		this.interstitial.AdLoaded += this.HandleInterstitialLoaded;
		this.interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
		this.interstitial.AdOpened += this.HandleInterstitialOpened;
		this.interstitial.AdClosing += this.HandleInterstitialClosing;
		this.interstitial.AdClosed += this.HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;
		
		// You can pass an instance of InAppPurchaseHandler to be notified of InAppPurchase Ads events.
		GoogleMobileAdsDemoHandler iapHandler = new GoogleMobileAdsDemoHandler();
		this.interstitial.SetInAppPurchaseHandler(iapHandler);
		
		// Load an interstitial ad.
		this.interstitial.LoadAd(this.createAdRequest());
	}
	
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}

	
	private void ShowInterstitial()
	{
		// If the ad is not loaded, game over goes on without it and only a message is printed.
		if (this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}

	// Each load of the scene requests a new interstitial, so this one is released with the player.
	void OnDestroy () {
		this.interstitial.Destroy ();
	}

	#region Banner callback handlers
	
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
	#endregion




}
