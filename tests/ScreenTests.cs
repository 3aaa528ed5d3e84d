/*
 * Checks the screens around the game, each built alone from a few objects. Scene loads, quits and
 * opened pages are read back from Application, sounds from an AudioSource's played clips, and
 * pausing from Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The screens around the game: splash, menu, developer, loading, pause, game over, share and rate.
/// </summary>
public class ScreenTests : SceneTest {
	const string Store = "https://play.google.com/store/apps/details?id=com.lanrania.duterteshootinggame";
	const string Market = "market://details?id=com.lanrania.duterteshootinggame";

	[Fact]
	public void SplashShowsTheSecondImageThenAsksForTheMenu () {
		splashScreenScript splash = Make<splashScreenScript> ("splash");
		splash.obj1 = new GameObject ("obj1");
		splash.obj2 = new GameObject ("obj2");
		splash.obj2.SetActive (false);
		// obj1 stays up for just under 2 s, then obj2 replaces it; the menu is requested only
		// about 2 s after that.
		Engine.Run (1.9f);
		Assert.True (splash.obj1.activeSelf);
		Engine.Run (0.2f);
		Assert.False (splash.obj1.activeSelf);
		Assert.True (splash.obj2.activeSelf);
		Assert.Null (Application.loadedLevelName);
		Engine.Run (2f);
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonsAskForTheirLevelsQuitAndTheStore () {
		menuScript menu = Make<menuScript> ("menu");
		// Each handler only records its request, and rating opens the store page through the
		// market scheme.
		menu.onStart ();
		Assert.Equal ("Ingame", Application.loadedLevelName);
		menu.onShop ();
		Assert.Equal ("Shop", Application.loadedLevelName);
		menu.onDev ();
		Assert.Equal ("Developer", Application.loadedLevelName);
		menu.onQuit ();
		Assert.True (Application.quitRequested);
		menu.onRate ();
		Assert.Equal (Market, Application.openedURL);
	}

	[Fact]
	public void DeveloperScreenGoesBackToTheMenu () {
		Make<developerScript> ("developer").toStart ();
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingShowsOneQuoteThenRemovesItAndEnablesTheCameraSound () {
		loadingScript loading = Make<loadingScript> ("loading");
		loading.txt = Make<Text> ("txt");
		loading.cam = Make<AudioSource> ("Main Camera");
		loading.cam.enabled = false;
		loading.quotes = new GameObject ("quotes");
		Engine.Step (Frame);
		string[] quotes = { loading.words1, loading.words2, loading.words3, loading.words4, loading.words5, loading.words6, loading.words7 };
		// loading.x counts from 1 over the seven quotes, so the quote at index x - 1 must be the
		// one shown.
		Assert.Equal (quotes[loading.x - 1], loading.txt.text);
		Assert.NotEmpty (loading.txt.text);
		Engine.Run (1.9f);
		Assert.NotNull (GameObject.Find ("quotes"));
		Assert.False (loading.cam.enabled);
		// By about 2 s the quotes object is destroyed and the camera's sound is turned back on.
		Engine.Run (0.2f);
		Assert.Null (GameObject.Find ("quotes"));
		Assert.True (loading.cam.enabled);
	}

	[Fact]
	public void PauseStopsTimeAndShowsThePanelThenResumes () {
		restart button = Make<restart> ("pauseButton");
		button.pause = new GameObject ("pause");
		button.pause.SetActive (false);
		// Pausing and resuming go through two separate handlers on the same button, each setting
		// both the time scale and the panel.
		button.onclick ();
		Assert.Equal (0f, Time.timeScale);
		Assert.True (button.pause.activeSelf);
		button.onclick2 ();
		Assert.Equal (1f, Time.timeScale);
		Assert.False (button.pause.activeSelf);
	}

	[Fact]
	public void GameOverScreenLaughsOnceAndQuietsTheCamera () {
		AudioSource camera = Make<AudioSource> ("Main Camera");
		gameoverScript screen = Make<gameoverScript> ("gameoverScreen");
		screen.laugh = new AudioClip ();
		// Within half a second the object named Main Camera has played the laugh exactly once and
		// been turned down to 0.2.
		Engine.Run (0.5f);
		Assert.Equal (new[] { screen.laugh }, camera.playedClips);
		Assert.Equal (0.2f, camera.volume);
	}

	[Theory]
	[InlineData (7, 3, 7)]
	[InlineData (2, 5, 5)]
	public void HighestScoreKeepsTheGreaterOfTheLastScoreAndTheBest (int oldscore, int highscore, int shown) {
		PlayerPrefs.SetInt ("oldscore", oldscore);
		PlayerPrefs.SetInt ("highscore", highscore);
		highestScore board = Make<highestScore> ("highestScore");
		board.hscore = Make<Text> ("hscore");
		Engine.Step (Frame);
		Assert.Equal (shown, PlayerPrefs.GetInt ("highscore"));
		Assert.Equal ("Highest Score is " + shown, board.hscore.text);
	}

	[Fact]
	public void ShareAndRateButtonsOpenTheirPages () {
		ingame screen = Make<ingame> ("ingame");
		// The in-game share button puts the store page into the sharer URL as it is, while shareTo
		// escapes it with Uri.EscapeDataString first.
		screen.onclick ();
		Assert.Equal ("https://www.facebook.com/sharer/sharer.php?u=" + Store, Application.openedURL);
		screen.onclick2 ();
		// The second in-game button loads the Backup level instead of opening a page.
		Assert.Equal ("Backup", Application.loadedLevelName);
		Make<rate> ("rate").onclick ();
		Assert.Equal (Market, Application.openedURL);
		shareTo share = Make<shareTo> ("share");
		string encoded = System.Uri.EscapeDataString (Store);
		share.toFb ();
		Assert.Equal ("https://www.facebook.com/sharer/sharer.php?u=" + encoded, Application.openedURL);
		share.toTwitter ();
		Assert.Equal ("http://twitter.com/home?status=" + encoded, Application.openedURL);
	}
}
