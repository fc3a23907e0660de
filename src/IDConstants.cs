/*
 * Identifiers for the app, ad and analytics services, and in-app purchases. PACKAGE_ID_ constants
 * 0 to 3 index IAB_COINPACK_ID, so PACKAGE_ID_5500 (2) selects "aotrc_5500".
 */
using UnityEngine;

public class IDConstants {
	public const uint APP_ID = 65537;
	
	#region GetVG Constants
	/// <summary>
	/// This value exceeds int.MaxValue, so it needs uint and would wrap if cast to int.
	/// </summary>
	public const uint GETVG_REQUEST_ID = 2208609007;
	#endregion
	
	#region Ad Network Constants
	public const string TAPJOY_ID  = "YOUR_TAPJOY_APP_ID";
	public const string TAPJOY_KEY = "YOUR_TAPJOY_SECRET_KEY";
	
	public const string FLURRY_ID = "YOUR_FLURRY_API_KEY";
	#endregion
	
	#region IN-APP Purchase IDs
	public const string IAPP_ID = "YOUR_BILLING_PUBLIC_KEY";

	public const int PACKAGE_ID_1000 = 0;
	public const int PACKAGE_ID_2650 = 1;
	public const int PACKAGE_ID_5500 = 2;
	public const int PACKAGE_ID_12000 = 3;
	
	public static string[] IAB_COINPACK_ID 	= { "aotrc_1000", "aotrc_2650", "aotrc_5500", "aotrc_12000" };
	
	public const string IAB_FULLGAME_ID 	= "aotrc_fullgame";
	#endregion
	
	#region AFU IAP Constants
	public const int TOTAL_COINS_ID 		= 8001;
	public const int UNLOCKED_FULLGAME_ID 	= 9001;
	#endregion 
}
