using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the Ingame scene as Unity would, pressing the buttons as a player would: fire held, the
/// next weapon when the selected one shows 0 rounds, the bomb once. Once a game second it prints
/// what the HUD shows. Optional argument: how many seconds to play.
/// </summary>
public static class Program {
	public static void Main (string[] args) {
		Play (args.Length > 0 ? float.Parse (args[0], CultureInfo.InvariantCulture) : 660f);
	}

	public static IngameScene Play (float seconds) {
		IngameScene scene = IngameScene.Load ();
		PlayerScript player = scene.player;
		bool tatloShown = false;
		float nextLine = 1f;
		Engine.Step (1f / 60);
		player.onFire ();
		for (int frame = 1; frame < seconds * 60 && Time.timeScale > 0; frame++) {
			Engine.Step (1f / 60);
			if (player.cur_weapon != "pistol" && player.bulletCounts.text == "0") {
				player.switchWeapon ();
			}
			if (frame == 300) {
				scene.bombButton.onclick ();
			}
			tatloShown |= player.tatlo.activeSelf;
			if (Time.time >= nextLine) {
				nextLine += 1f;
				Console.WriteLine ("t={0,3:0}s weapon={1,-7} ammo={2,-3} coins={3,-4} kills={4,-3} health={5,-4} bombs={6} enemies={7}",
					Time.time, player.cur_weapon, player.bulletCounts.text, player.coinText.text, player.enemykill.text,
					player.cur_health, scene.bombButton.bombText.text, GameObject.FindGameObjectsWithTag ("Enemy").Length);
			}
		}
		Console.WriteLine ("game over: tatlo shown {0}, gameover shown {1}, time stopped {2}, score {3}",
			tatloShown, player.gameover.activeSelf, Time.timeScale == 0, player.score.text);
		return scene;
	}
}
