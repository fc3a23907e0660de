/*
 * Opens the shop with chosen saved coins and checks item purchases, the funds and maximum-level
 * rules, coin packs bought through billing, and offer wall points. Each result is checked twice:
 * on the drawn coin label and in prefs reloaded from disk. The item popup and the
 * insufficient-funds popup share one texture and are told apart by their rectangles.
 */
using UnityEngine;
using Xunit;

public class ShopTests : HostTest
{
	const string Popup = "Texture (20,280,447,281) [Textures/Background/shop_pop_up1]";
	/// <summary>
	/// Plus opens the coins popup, and BuyCoins opens its list of coin packs.
	/// </summary>
	const string Yes = "click 167 510", Plus = "click 408 81", BuyCoins = "click 243 390";

	/// <summary>Starts with these saved coins and goes from the main menu to the shop.</summary>
	void OpenShop(int coins)
	{
		// Saved before the start, so the shop shows these coins.
		PlayerPrefs.SetInt("TotalCoins", coins);
		PlayerPrefs.Save();
		StartToMainMenu();
		// Closes the download popup, then goes to the shop.
		Run("click 287 552", "click 80 455", "frames 1");
		Assert.Equal("ShopScene", Application.loadedLevelName);
	}

	static string CoinLabel(int coins) { return $"Label (260,40,150,75) \"{coins}\""; }

	[Theory]
	[InlineData(81, 267, 300, "RepairTool", 1)]
	[InlineData(241, 267, 500, "SlimyStone", 30)]
	[InlineData(401, 267, 500, "PoisonStone", 30)]
	[InlineData(81, 467, 500, "BurstShot", 30)]
	[InlineData(241, 467, 500, "ScatterShot", 30)]
	[InlineData(401, 467, 1000, "OdinStone", 30)]
	[InlineData(81, 667, 3000, "BulletSlot", 1)]
	[InlineData(241, 667, 1500, "FenceDurabilty", 1)]
	public void Item_popup_Yes_buys_the_item_at_its_price_saves_it_and_lowers_the_coin_label(float x, float y, int price, string key, int quantity)
	{
		OpenShop(5000);
		Run($"click {x} {y}");
		Assert.Contains(Popup, Screen());

		Run(Yes, "frames 1");

		string screen = Screen();
		Assert.DoesNotContain(Popup, screen);
		Assert.Contains(CoinLabel(5000 - price), screen);
		ReloadPrefs();
		Assert.Equal(quantity, PlayerPrefs.GetInt(key));
		Assert.Equal(5000 - price, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Theory]
	[InlineData(401, 467, 999, "OdinStone")]
	[InlineData(241, 667, 1499, "FenceDurabilty")]
	public void Yes_with_too_few_coins_opens_the_insufficient_funds_popup_and_buys_nothing(float x, float y, int coins, string key)
	{
		OpenShop(coins);

		Run($"click {x} {y}", Yes, "frames 1");

		string screen = Screen();
		// The smaller rectangle marks the insufficient-funds popup.
		Assert.Contains("Texture (92,340,300,150) [Textures/Background/shop_pop_up1]", screen);
		Assert.Contains(CoinLabel(coins), screen);
		ReloadPrefs();
		Assert.Equal(0, PlayerPrefs.GetInt(key));
		Run("click 359 369", "frames 1"); // its close button
		Assert.DoesNotContain("shop_pop_up1", Screen());
	}

	[Theory]
	[InlineData(81, 667, "BulletSlot", 2)]
	[InlineData(241, 667, "FenceDurabilty", 5)]
	public void Upgrades_at_their_maximum_show_a_disabled_Yes_that_buys_nothing(float x, float y, string key, int max)
	{
		// Saved before OpenShop, whose own save stores it as well.
		PlayerPrefs.SetInt(key, max);
		OpenShop(20000);

		Run($"click {x} {y}");
		string screen = Screen();
		// At the maximum the popup reads "max-max", e.g. "2-2".
		Assert.Contains($"\"{max}-{max}\"", screen);
		Assert.Contains("Button (120,480,94,60) [Textures/Button/yes] (disabled)", screen);
		Run(Yes, "frames 1");

		Assert.Contains(CoinLabel(20000), Screen());
		ReloadPrefs();
		Assert.Equal(max, PlayerPrefs.GetInt(key));
		Assert.Equal(20000, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void Coin_packs_ask_billing_for_their_product_ids_and_unpaid_grant_nothing()
	{
		OpenShop(500);

		// The four packs are asked for one after another; the default billing answer is unpaid, so
		// no coins arrive.
		Run(Plus, BuyCoins, "click 385 369", "click 385 409", "click 385 449", "click 385 489", "frames 1");

		foreach (var id in new[] { "aotrc_1000", "aotrc_2650", "aotrc_5500", "aotrc_12000" })
			Assert.Contains("Billing: purchase asked for " + id, m_output);
		Assert.Contains(CoinLabel(500), Screen());
		ReloadPrefs();
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Theory]
	[InlineData(369, "aotrc_1000", 1000)]
	[InlineData(409, "aotrc_2650", 2800)]
	[InlineData(449, "aotrc_5500", 6000)]
	[InlineData(489, "aotrc_12000", 14000)]
	public void Paid_coin_pack_adds_its_coins_once_through_the_listener_kept_across_scenes(float y, string id, int coins)
	{
		IABAndroid.AnswerPaidForTests(true);
		OpenShop(500);
		Run("click 70 78", "click 80 455", "frames 1"); // back to the menu and in again: still one listener

		Run(Plus, BuyCoins, $"click 385 {y}", "frames 1");

		Assert.Contains("Billing: purchase asked for " + id, m_output);
		// Exactly 500 plus the pack once, since a second listener would credit it twice.
		Assert.Contains(CoinLabel(500 + coins), Screen());
		ReloadPrefs();
		Assert.Equal(500 + coins, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void Offer_wall_points_are_added_once_when_the_shop_opens_and_when_the_coins_popup_closes()
	{
		// 250 points wait on the offer wall before the shop opens; opening adds them, taking 500
		// to 750.
		TapjoyAndroid.AddTestPoints(250);
		OpenShop(500);
		Assert.Contains(CoinLabel(750), Screen());

		Run(Plus, "click 243 490");
		Assert.Contains("Tapjoy: offer wall opened", m_output);
		TapjoyAndroid.AddTestPoints(100);
		Run("click 427 317", "frames 1"); // close: points spent before are not added twice

		// 750 plus the newer 100 gives 850.
		Assert.Contains(CoinLabel(850), Screen());
		Assert.Contains("TotalCoins=850", Run("prefs"));

		TapjoyAndroidManager.s_isSpendTapFailed = true; // a later spend reported failed
		Run(Plus, "click 427 317", "frames 1");
		Assert.Contains(CoinLabel(850), Screen()); // nothing credited twice
	}

	[Theory]
	[InlineData("click 70 78")]
	[InlineData("key Escape")]
	public void Back_and_Escape_return_to_the_main_menu(string command)
	{
		OpenShop(500);

		Run(command);

		Assert.Contains("Scene: MainMenuScene", m_output);
	}
}
