using UnityEngine;

/// <summary>
/// The game's billing listener, on the IABAndroidEventListener prefab: hands each paid product to
/// GameCoreScript.VerifyTransaction. Like the plugin managers it keeps its prefab's name and lives
/// across scenes, so the main menu creates it once and the shop's purchases reach it too.
/// </summary>
public class IABAndroidEventListener : MonoBehaviour
{
	void Awake()
	{
		gameObject.name = "IABAndroidEventListener";
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable()
	{
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceeded;
	}

	void OnDisable()
	{
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceeded;
	}

	void purchaseSucceeded(string p_productId)
	{
		GameCoreScript.GetInstance().VerifyTransaction(p_productId);
	}
}
