// Stand-in for the Android in-app billing plugin (IABAndroid): every purchase is answered not paid unless a test has made it answer paid.
using System;
using UnityEngine;

public static class IABAndroid
{
	static bool s_answerPaid;

	public static void init(string publicKey)
	{
	}

	public static void startCheckBillingAvailableRequest()
	{
	}

	/// <summary>Prints the ask, then raises purchaseFailedEvent, or purchaseSucceededEvent when a test made it answer paid.</summary>
	public static void purchaseProduct(string productId)
	{
		Engine.Print("Billing: purchase asked for " + productId);
		if (s_answerPaid)
			IABAndroidManager.RaisePurchaseSucceeded(productId);
		else
			IABAndroidManager.RaisePurchaseFailed(productId);
	}

	/// <summary>For tests only: makes purchaseProduct answer paid (true) or not paid (false, the default).</summary>
	public static void AnswerPaidForTests(bool paid)
	{
		s_answerPaid = paid;
	}
}

public class IABAndroidManager : PluginManager
{
	/// <summary>Raised with the product id when a purchase is paid.</summary>
	public static event Action<string> purchaseSucceededEvent;

	/// <summary>Raised with the product id when a purchase is not paid.</summary>
	public static event Action<string> purchaseFailedEvent;

	internal static void RaisePurchaseSucceeded(string productId)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(productId);
	}

	internal static void RaisePurchaseFailed(string productId)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(productId);
	}
}
