/*
 * Builds the objects that the game scripts read in the Ingame scene, fills every field they use,
 * and returns the four handles that the example and the tests drive. Objects made with new
 * GameObject join Engine's scene at once. So each script's Awake runs inside AddComponent, before
 * Load assigns its fields, while Start waits for the first Engine.Step, after every field is set.
 * Templates from Engine.Prefab stay outside the scene and get no Awake; the scripts bring them in
 * through Instantiate. Make, Place and Art each turn one object into one line: a component on a
 * fresh scene object, an empty point, or a blank named asset.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Ingame scene as Unity would load it, built by hand since the scene file is not in the
/// project: its objects, their components and every field that their scripts read. Art and sounds
/// are blank placeholders.
/// </summary>
public class IngameScene {
	/// <summary>
	/// AudioSource on the object named Main Camera; the tests look for enemy sounds in its
	/// playedClips.
	/// </summary>
	public AudioSource cameraAudio;
	public PlayerScript player;
	public enemySpawnScript spawner;
	public bombClick bombButton;

	public static IngameScene Load () {
		IngameScene scene = new IngameScene ();
		scene.cameraAudio = new GameObject ("Main Camera").AddComponent<AudioSource> ();

		GameObject playerObject = new GameObject ("Player");
		playerObject.tag = "Player";
		playerObject.AddComponent<Rigidbody2D> ();
		playerObject.AddComponent<BoxCollider2D> ();
		PlayerScript player = scene.player = playerObject.AddComponent<PlayerScript> ();
		player.animator = playerObject.AddComponent<Animator> ();
		player.audios = playerObject.AddComponent<AudioSource> ();
		player.coinText = Make<Text> ("coinText");
		player.bulletCounts = Make<Text> ("bulletCounts");
		player.enemykill = Make<Text> ("enemykill");
		player.score = Make<Text> ("score");
		player.weaponSprite = Make<Image> ("weaponSprite");
		player.healthBar = Make<Image> ("healthBar");
		player.weapons = Make<Animator> ("weapons").gameObject;
		player.firebt = Make<Animator> ("firebt").gameObject;
		// These are world positions, not children of the player, since nothing here sets up
		// parenting; they sit 1 to 1.2 units ahead of the origin and stay there when the player
		// moves.
		player.bulletpoint1 = Place ("bulletpoint1", 1f, 0.1f);
		player.bulletpoint2 = Place ("bulletpoint2", 1f, 0f);
		player.bulletpoint3 = Place ("bulletpoint3", 1.1f, 0f);
		player.bulletpoint4 = Place ("bulletpoint4", 1.2f, -0.1f);
		player.pistolSprite = Art<Sprite> ("pistol");
		player.uziSprite = Art<Sprite> ("uzi");
		player.akSprite = Art<Sprite> ("ak");
		player.shotgunSprite = Art<Sprite> ("shotgun");
		player.gunsprite = new Sprite[] { player.pistolSprite, player.uziSprite, player.akSprite, player.shotgunSprite };
		player.pistolclip = Art<AudioClip> ("pistol");
		player.uziclip = Art<AudioClip> ("uzi");
		player.akclip = Art<AudioClip> ("ak");
		player.shotgunclip = Art<AudioClip> ("shotgun");
		player.reloadclip = Art<AudioClip> ("reload");
		player.bulletDrop = Art<AudioClip> ("bulletDrop");
		player.movespeed = 40;
		player.gameover = new GameObject ("gameover");
		player.tatlo = new GameObject ("tatlo");
		// Both start hidden; Program reports their activeSelf at the end of a run.
		player.gameover.SetActive (false);
		player.tatlo.SetActive (false);

		GameObject bullet = player.bullet = Engine.Prefab ("Bullet");
		bullet.AddComponent<Rigidbody2D> ();
		bullet.AddComponent<BoxCollider2D> ().size = new Vector2 (0.2f, 0.2f);
		bullet.AddComponent<bulletScript> ();

		enemySpawnScript spawner = scene.spawner = Make<enemySpawnScript> ("EnemySpawner");
		// The DrugLord template is also the player's enemy field: one object in both places.
		spawner.druglord = player.enemy = Enemy ("DrugLord", null);
		spawner.snatcher = Enemy ("Snatcher", null);
		// Only the Rapist and BulletMan templates get a projectile template, and the tests expect
		// exactly one Stone(Clone) and one bulletManObj(Clone) once they react.
		spawner.rapist = Enemy ("Rapist", Stone ("Stone"));
		spawner.crocodile = Enemy ("Crocodile", null);
		spawner.bulletman = Enemy ("BulletMan", Stone ("bulletManObj"));
		// Nine units right of the origin; the spawner test expects every new enemy at exactly this
		// position.
		spawner.spawnPoint = Place ("spawnPoint", 9f, 0f).gameObject;

		// A trigger box 1 wide and 10 tall at x 14, so it covers x 13.5 to 14.5 and y -5 to 5; it
		// has no script, so it only causes OnTrigger messages for whatever overlaps it.
		GameObject stopper = new GameObject ("bulletStopper");
		stopper.transform.position = new Vector3 (14f, 0, 0);
		BoxCollider2D stopperBox = stopper.AddComponent<BoxCollider2D> ();
		stopperBox.size = new Vector2 (1f, 10f);
		stopperBox.isTrigger = true;

		bombClick bombButton = scene.bombButton = Make<bombClick> ("bombButton");
		bombButton.player = playerObject;
		bombButton.bombText = Make<Text> ("bombText");
		bombButton.spawn = Place ("bombSpawn", 0f, 0f).gameObject;
		bombButton.bomb = Engine.Prefab ("Bomb");
		bombButton.bomb.AddComponent<Rigidbody2D> ();
		bombButton.bomb.AddComponent<BoxCollider2D> ().size = new Vector2 (0.3f, 0.3f);
		bombButton.bomb.AddComponent<bombObject> ().bomb = Engine.Prefab ("Explosion");
		return scene;
	}

	/// <summary>
	/// Each call makes fresh clips through Art, so every enemy template has its own punch, whistle
	/// and ouch objects. Clones copy these references unchanged, so a clone's ouch equals its
	/// template's and no other template's.
	/// </summary>
	static GameObject Enemy (string name, GameObject stone) {
		GameObject prefab = Engine.Prefab (name);
		prefab.tag = "Enemy";
		prefab.AddComponent<Animator> ();
		prefab.AddComponent<Rigidbody2D> ();
		prefab.AddComponent<BoxCollider2D> ();
		prefab.AddComponent<SpriteRenderer> ();
		enemyScript enemy = prefab.AddComponent<enemyScript> ();
		enemy.stone = stone;
		enemy.punchclip = Art<AudioClip> ("punch");
		enemy.whistle = Art<AudioClip> ("whistle");
		enemy.ouch = Art<AudioClip> ("ouch");
		return prefab;
	}

	/// <summary>
	/// A template with a 0.3 by 0.3 box and no Rigidbody2D.
	/// </summary>
	static GameObject Stone (string name) {
		GameObject prefab = Engine.Prefab (name);
		prefab.AddComponent<BoxCollider2D> ().size = new Vector2 (0.3f, 0.3f);
		return prefab;
	}

	static T Make<T> (string name) where T : Component, new () {
		return new GameObject (name).AddComponent<T> ();
	}

	static Transform Place (string name, float x, float y) {
		Transform point = new GameObject (name).transform;
		point.position = new Vector3 (x, y, 0);
		return point;
	}

	/// <summary>
	/// Two calls with the same name still give two distinct objects, which compare unequal by
	/// reference.
	/// </summary>
	static T Art<T> (string name) where T : Object, new () {
		return new T { name = name };
	}
}
