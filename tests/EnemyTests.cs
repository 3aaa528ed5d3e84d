/*
 * Checks enemy behaviour in the built Ingame scene. Each test builds the scene anew and steps one
 * frame so every Start has run. It then places or spawns enemies, steps the engine, and asserts on
 * speeds, body scale, sounds in the camera's AudioSource, projectile clones, health, coins and
 * kill counts. The helpers pick a spawner template by name, set an enemy at a distance and angle
 * from the player with a kinematic body so physics leaves it there, and drop a player bullet right
 * on an enemy so their boxes overlap on the next step. The last tests watch the spawner's timing
 * over eighteen seconds and the zones that switch bodies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Enemies in the Ingame scene (the player stands at the origin), their spawner and the zones that
/// switch their bodies.
/// </summary>
public class EnemyTests : SceneTest {
	readonly IngameScene scene;

	public EnemyTests () {
		scene = IngameScene.Load ();
		Engine.Step (Frame);
	}

	GameObject Prefab (string type) {
		enemySpawnScript s = scene.spawner;
		// First throws if no template has that name; templates keep their plain names, while their
		// clones end in (Clone).
		return new[] { s.druglord, s.snatcher, s.rapist, s.crocodile, s.bulletman }.First (prefab => prefab.name == type);
	}

	// An enemy placed this far from the player at this angle, held in place.
	enemyScript Place (string type, float distance, float degrees) {
		// Degrees to radians; for example, 11.5 units at 60 degrees gives (5.75, 9.96).
		double angle = degrees * Math.PI / 180;
		GameObject enemy = Spawn (Prefab (type), distance * (float)Math.Cos (angle), distance * (float)Math.Sin (angle));
		enemy.GetComponent<Rigidbody2D> ().isKinematic = true;
		return enemy.GetComponent<enemyScript> ();
	}

	void Shoot (enemyScript enemy) {
		Spawn (scene.player.bullet, enemy.transform.position.x, enemy.transform.position.y);
	}

	[Theory]
	[InlineData ("DrugLord", 0, 40)]
	[InlineData ("Snatcher", 10, 50)]
	[InlineData ("Rapist", 25, 60)]
	[InlineData ("Crocodile", 5, 30)]
	[InlineData ("BulletMan", 25, -40)]
	public void EachTypeHasItsSpeedAndItsChaseSpeedInsideElevenUnits (string type, int speed, int chase) {
		// 20 units lies beyond the eleven-unit range, and 8 lies inside it.
		enemyScript far = Spawn (Prefab (type), 20, 0).GetComponent<enemyScript> ();
		enemyScript near = Spawn (Prefab (type), 8, 0).GetComponent<enemyScript> ();
		Engine.Step (Frame);
		Assert.Equal (speed, far.movespeed);
		Assert.Equal (chase, near.movespeed);
		Assert.True (near.GetComponent<Animator> ().GetBool ("move"));
		Engine.Run (0.5f);
		// A positive chase speed brings the enemy toward the player at x 0, so 8 - x turns
		// positive; BulletMan's -40 carries it past 8, so the sign is negative.
		Assert.Equal (Math.Sign (chase), Math.Sign (8 - near.transform.position.x));
	}

	[Fact]
	public void EnemiesWhistleAtElevenUnitsAndReactBetweenElevenAndTwelve () {
		// 10.995 is just under eleven. The others sit at 11.5, 60 degrees apart, so their 1-unit
		// boxes are 11.5 units apart and never touch one another.
		enemyScript whistler = Place ("DrugLord", 10.995f, 0);
		enemyScript snatcher = Place ("Snatcher", 11.5f, 60);
		enemyScript shotSnatcher = Place ("Snatcher", 11.5f, 120);
		enemyScript rapist = Place ("Rapist", 11.5f, 180);
		enemyScript bulletman = Place ("BulletMan", 11.5f, 240);
		Shoot (shotSnatcher);
		Engine.Step (Frame);
		Assert.Contains (whistler.whistle, scene.cameraAudio.playedClips);
		Assert.Equal (-60, snatcher.movespeed);
		Assert.Equal (0.8f, snatcher.transform.localScale.x);
		Assert.Single (Named ("Stone(Clone)"));
		Assert.Single (Named ("bulletManObj(Clone)"));
		Assert.True (rapist.GetComponent<Animator> ().GetBool ("attacked"));
		Engine.Run (0.6f);
		Assert.Equal (50, shotSnatcher.movespeed);
		Assert.Equal (-0.8f, shotSnatcher.transform.localScale.x);
		Assert.Equal (-90, rapist.movespeed);
		Assert.Equal (-90, bulletman.movespeed);
		Assert.Single (Named ("Stone(Clone)"));
		Assert.Single (Named ("bulletManObj(Clone)"));
	}

	[Fact]
	public void ABulletHitTakesTheWeaponDamageAndADeadEnemyPaysOnce () {
		PlayerScript player = scene.player;
		enemyScript enemy = Place ("DrugLord", 5, 0);
		Shoot (enemy);
		Engine.Step (Frame);
		// Assumes a fresh DrugLord starts with health 100.
		Assert.Equal (100 - player.damage, enemy.health);
		Assert.Equal (Color.red, enemy.GetComponent<SpriteRenderer> ().color);
		Engine.Run (0.35f);
		Assert.Equal (Color.white, enemy.GetComponent<SpriteRenderer> ().color);
		enemy.health = 10;
		Shoot (enemy);
		Engine.Step (Frame);
		Assert.Equal (0, enemy.GetComponent<Animator> ().GetInteger ("life"));
		Assert.False (enemy.collider2D.enabled);
		Engine.Run (0.9f);
		Assert.Equal (0, player.coin);
		Assert.NotNull (GameObject.Find ("DrugLord(Clone)"));
		// One long frame reaches the end of the death second: the enemy still pays once.
		Engine.Step (0.2f);
		Assert.Null (GameObject.Find ("DrugLord(Clone)"));
		Engine.Run (2f);
		Assert.Equal (10, player.coin);
		Assert.Equal (1, player.enemyKilled);
		Assert.Equal ("10", player.coinText.text);
		Assert.Equal ("1", player.enemykill.text);
		Assert.Single (scene.cameraAudio.playedClips.FindAll (clip => clip == enemy.ouch));
	}

	[Fact]
	public void TouchingThePlayerPunchesPushesItBackAndLeavesWithNoCoins () {
		PlayerScript player = scene.player;
		enemyScript enemy = Place ("Crocodile", 0.5f, 0);
		Engine.Step (Frame);
		Assert.Contains (enemy.punchclip, scene.cameraAudio.playedClips);
		Assert.True (enemy.GetComponent<Animator> ().GetBool ("attacked"));
		Engine.Run (0.35f);
		// The last argument makes the comparison to 4 decimal places.
		Assert.Equal (-0.3f, player.transform.position.x, 4);
		Engine.Run (0.7f);
		Assert.Null (GameObject.Find ("Crocodile(Clone)"));
		Assert.Equal (0, player.coin);
		Assert.Equal (0, player.enemyKilled);
	}

	[Fact]
	public void TheFirstEnemyComesAtThreeSecondsThenTheWavesOneEnemyASpawn () {
		string[] kinds = { "DrugLord(Clone)", "Snatcher(Clone)", "Rapist(Clone)", "Crocodile(Clone)", "BulletMan(Clone)" };
		Vector3 spawnPoint = scene.spawner.spawnPoint.transform.position;
		HashSet<GameObject> seen = new HashSet<GameObject> ();
		List<float> spawns = new List<float> ();
		// 18 seconds at 60 frames a second; the set records each enemy object once, at the time it
		// first shows up.
		for (int i = 0; i < 18 * 60; i++) {
			Engine.Step (Frame);
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("Enemy")) {
				if (seen.Add (enemy)) {
					spawns.Add (Time.time);
					Assert.Contains (enemy.name, kinds);
					Assert.Equal (spawnPoint, enemy.transform.position);
				}
			}
		}
		float[] expected = { 3, 10, 10.5f, 11, 17, 17.5f };
		Assert.Equal (expected.Length, spawns.Count);
		for (int i = 0; i < expected.Length; i++) {
			// Each spawn may come up to 0.1 s, six frames, after its expected time, and never
			// before it.
			Assert.InRange (spawns[i] - expected[i], 0, 0.1f);
		}
	}

	[Fact]
	public void ZonesSwitchOnlyEnemyBodiesKinematic () {
		Box ("activer", 30, 30, true).AddComponent<enemyAcitverScript> ();
		Box ("activerOff", 40, 30, true).AddComponent<enemyActiverOff> ();
		GameObject enemy = Box ("enemy", 35, 30, false);
		enemy.tag = "Enemy";
		GameObject crate = Box ("crate", 35, 32, false);
		Rigidbody2D enemyBody = enemy.AddComponent<Rigidbody2D> ();
		Rigidbody2D crateBody = crate.AddComponent<Rigidbody2D> ();
		enemyBody.isKinematic = crateBody.isKinematic = true;
		// One step first, so the pairs below start out of contact and touch freshly on the next
		// step, which sends Enter.
		Engine.Step (Frame);
		enemy.transform.position = crate.transform.position = new Vector3 (30, 30, 0);
		Engine.Step (Frame);
		Assert.False (enemyBody.isKinematic);
		Assert.True (crateBody.isKinematic);
		// The crate is made non-kinematic first, so it stays false only if the Off zone leaves it
		// alone.
		crateBody.isKinematic = false;
		enemy.transform.position = crate.transform.position = new Vector3 (40, 30, 0);
		Engine.Step (Frame);
		Assert.True (enemyBody.isKinematic);
		Assert.False (crateBody.isKinematic);
	}
}
