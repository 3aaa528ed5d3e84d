/*
 * Exercises the player on a freshly loaded Ingame scene, rebuilt for each test by the constructor
 * after SceneTest resets the engine. Tests call the player's button handlers directly, advance
 * time with Engine.Step or Engine.Run, and read back position, ammunition counters, HUD text,
 * animator parameters, played clips and the private interstitial.
 */
using System.Collections.Generic;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>
/// The player in the Ingame scene: movement, weapons and firing, damage, game over and its ad.
/// </summary>
public class PlayerTests : SceneTest {
	readonly IngameScene scene;
	PlayerScript player { get { return scene.player; } }

	public PlayerTests () {
		scene = IngameScene.Load ();
	}

	/// <summary>
	/// Reads the private interstitial field by reflection; if the field is renamed, GetField
	/// returns null and the call throws.
	/// </summary>
	InterstitialAd Interstitial () {
		return (InterstitialAd)typeof (PlayerScript).GetField ("interstitial", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (player);
	}

	[Fact]
	public void HeldButtonsMoveThePlayerAndFireoffDriftsItRight () {
		Transform body = player.transform;
		Engine.Step (Frame);
		player.right ();
		Assert.Equal (0.1f, player.animator.GetFloat ("Speed"));
		Engine.Run (0.5f);
		Assert.True (body.position.x > 0);
		player.rightnot ();
		Assert.Equal (0f, player.animator.GetFloat ("Speed"));
		Engine.Step (Frame);
		float x = body.position.x;
		Engine.Run (0.5f);
		Assert.Equal (x, body.position.x);
		player.left ();
		Engine.Run (0.5f);
		Assert.True (body.position.x < x);
		player.leftnot ();
		Engine.Step (Frame);
		x = body.position.x;
		// After fireoff the player holds still for at least 0.05 s and has drifted right by 0.25
		// s.
		player.fireoff ();
		Engine.Run (0.05f);
		Assert.Equal (x, body.position.x);
		Engine.Run (0.2f);
		Assert.True (body.position.x > x);
	}

	[Fact]
	public void PlayerStartsWithUziAndTheShopTotalsAndSwitchesInOrder () {
		PlayerPrefs.SetInt ("UziBullet", 35);
		PlayerPrefs.SetInt ("AkBullet", 25);
		PlayerPrefs.SetInt ("ShotgunBullet", 15);
		PlayerPrefs.SetInt ("BombBullet", 3);
		Engine.Step (Frame);
		Assert.Equal ("uzi", player.cur_weapon);
		// Saved shop stocks are added to the starting counts of 15 uzi, 10 ak, 5 shotgun and 1
		// bomb, so 35 uzi rounds give 50.
		Assert.Equal (new[] { 50, 35, 20, 4 }, new[] { player.bulletCount2, player.bulletCount3, player.bulletCount4, player.bombCount });
		Assert.Equal ("50", player.bulletCounts.text);
		Assert.Same (player.uziSprite, player.weaponSprite.sprite);
		foreach (string weapon in new[] { "ak", "shotgun", "pistol", "uzi" }) {
			player.switchWeapon ();
			Assert.Equal (weapon, player.cur_weapon);
		}
	}

	[Fact]
	public void HeldFireSpendsOneRoundAShotAtTheWeaponsRateFromItsPoint () {
		Engine.Step (Frame);
		player.onFire ();
		Engine.Step (Frame);
		Assert.Equal (player.bulletpoint2.position, GameObject.Find ("Bullet(Clone)").transform.position);
		// The uzi starts with 15 rounds, so the first shot leaves 14.
		Assert.Equal (14, player.bulletCount2);
		Assert.True (player.animator.GetBool ("Fire"));
		Assert.Equal (2, player.weapons.GetComponent<Animator> ().GetInteger ("weapon"));
		List<float> shots = new List<float> { Time.time };
		for (int i = 0; i < 60; i++) {
			int before = player.bulletCount2;
			Engine.Step (Frame);
			// The HUD is written in Update, before this frame's shot.
			Assert.Equal (before.ToString (), player.bulletCounts.text);
			if (player.bulletCount2 < before) {
				Assert.Equal (before - 1, player.bulletCount2);
				shots.Add (Time.time);
			}
		}
		for (int i = 1; i < shots.Count; i++) {
			// Shots come 0.15 s apart, with 1.5 frames of slack because each shot lands on a frame
			// boundary.
			Assert.InRange (shots[i] - shots[i - 1], 0.15f, 0.15f + 1.5f * Frame);
		}
		Assert.Equal (shots.Count, player.audios.playedClips.FindAll (clip => clip == player.uziclip).Count);
		player.anims ();
		Animator button = player.firebt.GetComponent<Animator> ();
		Assert.True (button.enabled);
		Assert.True (button.GetBool ("firing"));
	}

	[Fact]
	public void AnEmptyWeaponFiresNothingAndStaysSelectedWhileThePistolSpendsNothing () {
		Engine.Step (Frame);
		player.bulletCount2 = 0;
		player.onFire ();
		// With the uzi empty, fire stays held but nothing comes out and the weapon is not changed.
		Engine.Run (0.5f);
		Assert.Empty (Named ("Bullet(Clone)"));
		Assert.Equal ("uzi", player.cur_weapon);
		player.switchWeapon ();
		player.switchWeapon ();
		player.switchWeapon ();
		// Three switches reach the pistol, which shoots within 0.1 s while fire is still held and
		// spends nothing.
		Engine.Run (0.1f);
		Assert.Equal ("pistol", player.cur_weapon);
		Assert.Single (Named ("Bullet(Clone)"));
		Assert.Equal (0, player.bulletCount1);
		Assert.Same (player.pistolSprite, player.weaponSprite.sprite);
	}

	[Fact]
	public void ContactsCostHealthAndGameOverRunsOnceThenStopsTime () {
		Engine.Step (Frame);
		player.enemyKilled = 3;
		Spawn (scene.spawner.druglord, 0, 0);
		// From a full 100, this contact costs 20, each stone 35 and the snatcher 20: 100, 80, 45,
		// 10, then -10, shown as a fill of -0.1.
		Engine.Step (Frame);
		Assert.Equal (80f, player.cur_health);
		Assert.Equal (0.8f, player.healthBar.fillAmount);
		Spawn (scene.spawner.rapist.GetComponent<enemyScript> ().stone, 0, 0);
		Engine.Step (Frame);
		Assert.Equal (45f, player.cur_health);
		Spawn (scene.spawner.bulletman.GetComponent<enemyScript> ().stone, 0, 0);
		Engine.Step (Frame);
		Assert.Equal (10f, player.cur_health);
		Spawn (scene.spawner.snatcher, 0, 0);
		Engine.Step (Frame);
		Assert.Equal (-0.1f, player.healthBar.fillAmount, 4);
		Assert.Equal (0, player.animator.GetInteger ("health"));
		Assert.True (player.collider2D.isTrigger);
		Assert.Equal (3, PlayerPrefs.GetInt ("oldscore"));
		Assert.Equal ("3", player.score.text);
		// The tatlo object appears between 0.25 and 0.35 s after death.
		Engine.Run (0.25f);
		Assert.False (player.tatlo.activeSelf);
		Engine.Run (0.1f);
		Assert.True (player.tatlo.activeSelf);
		// The crocodile arrives after death; 5.8 s later health reads 1 and the ad has been shown
		// once, so game over has not run again.
		Spawn (scene.spawner.crocodile, 0, 0);
		Engine.Run (5.8f);
		Assert.Equal (1f, player.cur_health);
		Assert.Equal (1, Interstitial ().shownCount);
		Assert.False (player.gameover.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		// Between about 6.15 and 6.35 s after death tatlo is hidden, the game over panel is shown
		// and time stops.
		Engine.Run (0.2f);
		Assert.False (player.tatlo.activeSelf);
		Assert.True (player.gameover.activeSelf);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void TheInterstitialIsRequestedAtStartAndShownAtGameOver () {
		// The ad is loaded during the first frame; once health is set to 0 it is shown within 0.5
		// s, and a second time within the next 6 s.
		Engine.Step (Frame);
		InterstitialAd ad = Interstitial ();
		Assert.True (ad.IsLoaded ());
		Assert.Contains ("game", ad.request.Keywords);
		Assert.Equal (new[] { "SIMULATOR", "0123456789ABCDEF0123456789ABCDEF" }, ad.request.TestDevices);
		Assert.Equal (0, ad.shownCount);
		player.cur_health = 0;
		Engine.Run (0.5f);
		Assert.Equal (1, ad.shownCount);
		Engine.Run (6f);
		Assert.Equal (2, ad.shownCount);
	}
}
