// Stand-in for the Tapjoy Android offer-wall plugin: a points balance (0 at start) that only tests add to; init reports its featured app loaded at once; opening the offer wall or featured app prints.
using UnityEngine;

public static class TapjoyAndroid
{
	static int s_balance;

	/// <summary>Starts the plugin, which loads its featured app: reported loaded at once (s_isfeaturedAppDidLoad).</summary>
	public static void init(string appId, string secretKey, bool enableLogging)
	{
		TapjoyAndroidManager.s_isfeaturedAppDidLoad = true;
	}

	/// <summary>Reports the balance into TapjoyAndroidManager.s_totalTapPoints.</summary>
	public static void getTapPoints()
	{
		TapjoyAndroidManager.s_totalTapPoints = s_balance;
	}

	/// <summary>Takes points from the balance; fails (s_isSpendTapFailed) when the balance is short.</summary>
	public static void spendTapPoints(int points)
	{
		if (points < 0 || points > s_balance)
		{
			TapjoyAndroidManager.s_isSpendTapFailed = true;
			return;
		}
		s_balance -= points;
		TapjoyAndroidManager.s_isSpendTapFailed = false;
		TapjoyAndroidManager.s_totalTapPoints = s_balance;
	}

	public static void showOffers()
	{
		Engine.Print("Tapjoy: offer wall opened");
	}

	public static void showFeaturedApp()
	{
		Engine.Print("Tapjoy: featured app shown");
	}

	/// <summary>For tests only: adds points to the balance, as if offers had been completed.</summary>
	public static void AddTestPoints(int points)
	{
		s_balance += points;
	}
}

public class TapjoyAndroidManager : PluginManager
{
	public static bool s_isfeaturedAppDidLoad;
	public static bool s_isSpendTapFailed;
	public static int s_totalTapPoints;
}
