/*
 * Calls the shop purchase on the shared game core directly, at the 500-coin price and one coin
 * below it, and reloads the saved prefs to check what was stored.
 */
using UnityEngine;
using Xunit;

public class ShopRulesTests : EngineTest
{
	/// <summary>
	/// Saves the coins and loads them into the shared core instance.
	/// </summary>
	static GameCoreScript CoreWithCoins(int coins)
	{
		PlayerPrefs.SetInt("TotalCoins", coins);
		PlayerPrefs.Save();
		var core = GameCoreScript.GetInstance();
		core.LoadStats();
		return core;
	}

	[Fact]
	public void BuySlimyStone_spends_500_coins_for_30_stones_and_saves_them()
	{
		var core = CoreWithCoins(500);

		core.BuySlimyStone();

		ReloadPrefs();
		core.LoadStats();
		Assert.False(core.isSufficientFund);
		Assert.Equal(0, core.totalCoins);
		Assert.Equal(30, core.qtySlimyStone);
	}

	[Fact]
	public void BuySlimyStone_with_too_few_coins_changes_nothing()
	{
		var core = CoreWithCoins(499);

		core.BuySlimyStone();

		Assert.True(core.isSufficientFund);
		ReloadPrefs();
		core.LoadStats();
		Assert.Equal(499, core.totalCoins);
		Assert.Equal(0, core.qtySlimyStone);
	}
}
