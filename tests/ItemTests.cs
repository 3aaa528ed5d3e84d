/*
 * Checks the in-game items: bullets, casings, bonus pickups and bombs, each on a scene that
 * SceneTest has reset. Each test places objects, advances time with Engine.Step or Engine.Run, and
 * then reads velocities, positions, player counters and which named clones are left.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// What flies or lies about: bullets, shell casings, bonus pickups and bombs.
/// </summary>
public class ItemTests : SceneTest {
	[Fact]
	public void ABulletFliesAtFortyIsRemovedAtAHitAndLaterOnlyByTheStopper () {
		IngameScene scene = IngameScene.Load ();
		Engine.Step (Frame);
		// The wall 3 units ahead is solid, so at 40 units per second the bullet reaches it in
		// about 0.075 s and must be gone within the next 0.1 s.
		GameObject hit = Spawn (scene.player.bullet, 0, 30);
		Box ("wall", 3, 30, false);
		Engine.Step (Frame);
		Engine.Step (Frame);
		Vector2 velocity = hit.GetComponent<Rigidbody2D> ().velocity;
		Assert.Equal (40f, velocity.x);
		// Horizontal speed is fixed, while the vertical component may vary but must be a whole
		// number in this range.
		Assert.InRange (velocity.y, -3f, 4f);
		Assert.Equal (velocity.y, (int)velocity.y);
		Engine.Run (0.1f);
		Assert.Empty (Named ("Bullet(Clone)"));

		GameObject late = Spawn (scene.player.bullet, 0, 60);
		Box ("wall", 20, 60, false).GetComponent<BoxCollider2D> ().size = new Vector2 (1, 20);
		Box ("bulletStopper", 30, 60, true).GetComponent<BoxCollider2D> ().size = new Vector2 (1, 20);
		// After 0.35 s the bullet has gone about 14 units, short of the wall at 20, yet its
		// collider is already a trigger; at 0.65 s it is past the wall and alive, and by 0.85 s it
		// has crossed the stopper at 30 and is gone.
		Engine.Run (0.35f);
		Assert.True (late.GetComponent<BoxCollider2D> ().isTrigger);
		Engine.Run (0.3f);
		Assert.True (late.transform.position.x > 20);
		Assert.Single (Named ("Bullet(Clone)"));
		Engine.Run (0.2f);
		Assert.Empty (Named ("Bullet(Clone)"));

		// A player mirrored on x sends new bullets the other way at the same speed.
		scene.player.transform.localScale = new Vector3 (-1, 1, 1);
		GameObject flipped = Spawn (scene.player.bullet, 0, 90);
		Engine.Run (0.05f);
		Assert.Equal (-40f, flipped.GetComponent<Rigidbody2D> ().velocity.x);
	}

	[Fact]
	public void ACasingStartsOneLeftIsPushedLeftAndUpAndRestsOnTheGround () {
		GameObject casing = new GameObject ("casing");
		casing.transform.position = new Vector3 (3, 0, 0);
		Rigidbody2D body = casing.AddComponent<Rigidbody2D> ();
		casing.AddComponent<BoxCollider2D> ().isTrigger = true;
		bulletLossScript loss = casing.AddComponent<bulletLossScript> ();
		loss.right = 5;
		loss.top = 3;
		GameObject ground = Box ("Ground", 0, -10, false);
		Engine.Step (Frame);
		// The casing is set one unit left of where it was placed, at x 2, and one frame of its
		// leftward velocity takes it just below that.
		Assert.InRange (casing.transform.position.x, 1.9f, 1.9999f);
		Assert.True (body.velocity.x < 0 && body.velocity.y > 0);
		// Moving the ground onto the casing makes a contact, after which its collider is solid and
		// it is removed between 0.9 and 1.1 s later.
		ground.transform.position = casing.transform.position;
		Engine.Step (Frame);
		Assert.False (casing.GetComponent<BoxCollider2D> ().isTrigger);
		Engine.Run (0.9f);
		Assert.NotNull (GameObject.Find ("casing"));
		Engine.Run (0.2f);
		Assert.Null (GameObject.Find ("casing"));
	}

	[Fact]
	public void APickupOfEachKindGivesItsRoundsOrBombsAndIsRemoved () {
		IngameScene scene = IngameScene.Load ();
		PlayerScript player = scene.player;
		Engine.Step (Frame);
		Sprite[] kinds = { new Sprite (), new Sprite (), new Sprite (), new Sprite () };
		int[] gains = { 25, 15, 10, 3 };
		HashSet<Sprite> seen = new HashSet<Sprite> ();
		for (int i = 0; i < 200 && seen.Count < kinds.Length; i++) {
			GameObject item = Box ("bonus", 0, 20, false);
			item.AddComponent<SpriteRenderer> ();
			bonusItemScript bonus = item.AddComponent<bonusItemScript> ();
			bonus.uzi = kinds[0];
			bonus.ak = kinds[1];
			bonus.shotgun = kinds[2];
			bonus.bomb = kinds[3];
			bonus.collect = new AudioClip ();
			Engine.Step (Frame);
			// The sprite shown after one frame tells which kind the item rolled, so the expected
			// counts add that kind's gain, such as 15 rounds for the second kind.
			int kind = System.Array.IndexOf (kinds, item.GetComponent<SpriteRenderer> ().sprite);
			seen.Add (kinds[kind]);
			int[] counts = { player.bulletCount2, player.bulletCount3, player.bulletCount4, player.bombCount };
			counts[kind] += gains[kind];
			item.transform.position = player.transform.position;
			Engine.Step (Frame);
			Assert.Equal (counts, new[] { player.bulletCount2, player.bulletCount3, player.bulletCount4, player.bombCount });
			Assert.Contains (bonus.collect, scene.cameraAudio.playedClips);
			Assert.Null (GameObject.Find ("bonus"));
		}
		Assert.Equal (kinds.Length, seen.Count);
	}

	[Fact]
	public void ABombThrowTakesOneBombNoneAtZeroAndExplodesTwoSecondsAfterAContact () {
		IngameScene scene = IngameScene.Load ();
		bombClick button = scene.bombButton;
		Engine.Step (Frame);
		Assert.Equal ("x1", button.bombText.text);
		button.onclick ();
		button.onclick ();
		Assert.Equal (0, scene.player.bombCount);
		Engine.Step (Frame);
		Assert.Equal ("x0", button.bombText.text);
		GameObject bomb = Assert.Single (Named ("Bomb(Clone)"));
		Assert.Equal (new Vector2 (8, 5), bomb.GetComponent<Rigidbody2D> ().velocity);
		Engine.Run (1.9f);
		Assert.Empty (Named ("Explosion(Clone)"));
		Engine.Run (0.2f);
		Assert.Empty (Named ("Bomb(Clone)"));
		GameObject explosion = Assert.Single (Named ("Explosion(Clone)"));
		Assert.Equal (new Vector3 (bomb.transform.position.x, 2, -2), explosion.transform.position);
	}
}
