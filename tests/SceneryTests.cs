/*
 * Checks the scrolling background's texture offset and the two cameras that the player moves
 * forward by passing triggers.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The scrolling background and the cameras that leapfrog ahead of the player.
/// </summary>
public class SceneryTests : SceneTest {
	[Fact]
	public void TheBackgroundOffsetGrowsWithTimeAndWrapsBelowOne () {
		GameObject background = new GameObject ("background");
		Renderer renderer = background.AddComponent<Renderer> ();
		background.AddComponent<ScrollScript> ().speed = 0.5f;
		Engine.Run (1f);
		// At speed 0.5 the offset is 0.5 after one second; after 2.2 s it would be 1.1, which
		// wraps to 0.1.
		Assert.Equal (0.5f, renderer.material.mainTextureOffset.x, 3);
		Engine.Run (1.2f);
		Assert.Equal (0.1f, renderer.material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void ThePlayerCrossingTheTriggersLeapfrogsTheCameras () {
		GameObject cam1 = new GameObject ("cam1");
		GameObject cam2 = new GameObject ("cam2");
		Box ("spawnCamera", 0, 0, true).AddComponent<spawnCamera> ().cam2 = cam2;
		Box ("spawnCamera2", 100, 0, true).AddComponent<spawnCamera2> ().cam1 = cam1;
		GameObject player = Box ("Player", 50, 0, false);
		float[] cam2Steps = { 17, 34 };
		float[] cam1Steps = { 34, 51 };
		for (int crossing = 0; crossing < 2; crossing++) {
			player.transform.position = new Vector3 (0, 0, 0);
			// Touching the trigger at 0 moves cam2 and touching the one at 100 moves cam1; each
			// round puts both 17 units further on, always at y 0.51 and z -10.
			Engine.Step (Frame);
			Assert.Equal (new Vector3 (cam2Steps[crossing], 0.51f, -10), cam2.transform.position);
			player.transform.position = new Vector3 (100, 0, 0);
			Engine.Step (Frame);
			Assert.Equal (new Vector3 (cam1Steps[crossing], 0.51f, -10), cam1.transform.position);
		}
	}
}
