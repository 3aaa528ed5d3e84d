/*
 * Checks the shop screen: four purchases at a thousand coins each, all stored in PlayerPrefs, and
 * refusal of every purchase below that price.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest {
	/// <summary>
	/// Steps one frame so the shop writes the saved coin count into coinText before any buying
	/// starts.
	/// </summary>
	static buyWeapon Shop () {
		buyWeapon shop = Make<buyWeapon> ("shop");
		shop.coinText = Make<Text> ("coinText");
		Engine.Step (Frame);
		return shop;
	}

	[Fact]
	public void ShopShowsTheCoinsAndEachBuyAddsItsRoundsForAThousand () {
		PlayerPrefs.SetInt ("cur_coins", 4500);
		PlayerPrefs.SetInt ("UziBullet", 5);
		buyWeapon shop = Shop ();
		Assert.Equal ("4500", shop.coinText.text);
		shop.buyUzi ();
		shop.buyAk ();
		shop.buyShotgun ();
		shop.buyBomb ();
		// Uzi stock adds to what was saved, 5 + 35 = 40, and four buys take 4000 of 4500 coins,
		// leaving 500.
		Assert.Equal (40, PlayerPrefs.GetInt ("UziBullet"));
		Assert.Equal (25, PlayerPrefs.GetInt ("AkBullet"));
		Assert.Equal (15, PlayerPrefs.GetInt ("ShotgunBullet"));
		Assert.Equal (3, PlayerPrefs.GetInt ("BombBullet"));
		Assert.Equal (500, PlayerPrefs.GetInt ("cur_coins"));
		Engine.Step (Frame);
		Assert.Equal ("500", shop.coinText.text);
		shop.play ();
		Assert.Equal ("Ingame", Application.loadedLevelName);
	}

	[Fact]
	public void ShopRefusesEveryBuyUnderAThousandCoins () {
		PlayerPrefs.SetInt ("cur_coins", 999);
		buyWeapon shop = Shop ();
		shop.buyUzi ();
		shop.buyAk ();
		shop.buyShotgun ();
		shop.buyBomb ();
		Assert.Equal (999, PlayerPrefs.GetInt ("cur_coins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("UziBullet") + PlayerPrefs.GetInt ("AkBullet") + PlayerPrefs.GetInt ("ShotgunBullet") + PlayerPrefs.GetInt ("BombBullet"));
	}
}
