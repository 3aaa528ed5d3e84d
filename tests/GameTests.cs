/*
 * Runs the example game for 30 seconds with console output captured, then checks that the HUD
 * shows ten coins per kill and that the log recorded the first kill.
 */
using System;
using System.IO;
using Xunit;

public class GameTests : SceneTest {
	[Fact]
	public void TheExamplePlaysAndPaysEachKillTenCoinsOnTheHud () {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		IngameScene scene;
		try {
			scene = Program.Play (30f);
		} finally {
			Console.SetOut (console);
		}
		PlayerScript player = scene.player;
		int kills = int.Parse (player.enemykill.text);
		Assert.True (kills > 0);
		Assert.Equal ((10 * kills).ToString (), player.coinText.text);
		Assert.Contains ("coins=10   kills=1 ", output.ToString ());
	}
}
