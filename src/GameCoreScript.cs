/*
 * Holds one shared copy of the game's progress, economy and in-match flags, backed by PlayerPrefs
 * and mirrored to a web service. LoadStats fills the fields from PlayerPrefs, and LoadVirtualGoods
 * can then raise them from a server reply. Purchases, upgrades and match results change the fields
 * first, then write the matching keys and call PlayerPrefs.Save. Coin changes go through
 * SaveCurrentCoins, which pushes the total to the web service as well as to PlayerPrefs. Match
 * data crosses over through PlayerStatsScript's static fields, read here when a match ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EvtarelExt;

public class GameCoreScript
{
    public GameCoreScript()
    {

    }

    /// <summary>
    /// Created lazily by GetInstance; it is not a MonoBehaviour, so the object outlives scene
    /// loads.
    /// </summary>
    private static GameCoreScript _instance;
	private int m_gameControl;
	private int m_gameState;
	private int m_totalEnemy;
	/// <summary>
	/// Ten entries: index 0 is always set to 0 by SetEnemyPreview, and indexes 1 to 9 hold its
	/// arguments.
	/// </summary>
	private int[] m_enemyPrev = new int[10];
	private int m_waveState;
	private int m_waveType;
	private int m_waveCount;
	private int m_chapter;
	private int m_lastScore;
	private int m_bestScore;
	private int m_totalCoins;
	private int m_initialCoins;
	private int m_bestCombo;
	private int m_currentLife;
	private int m_fenceState;
	private int m_isNewEnemy;
	private int m_tapPoints;
	private int m_equippedBullet;
	private float m_powerDuration;
	private float m_pauseTimer;
	private bool m_isPowerUp;
	private bool m_isElemental;
	/// <summary>
	/// Set true when a purchase or upgrade could not be paid for, and false when it went through.
	/// </summary>
	private bool m_isSufficientFund;
	/// <summary>
	/// Set true when an upgrade is refused because its level is already at the cap.
	/// </summary>
	private bool m_isMaxUpgade;
	private bool m_isFull;
	private bool m_isEquip;
	private int m_qtyRepairTool;
	private int m_qtySlimyStone;
	private int m_qtyPoisonStone;
	private int m_qtyBurstShot;
	private int m_qtyScatterShot;
	private int m_qtyOdinStone;
	private int m_bulletSlot;
	/// <summary>
	/// Upgrade level, not life points; the fenceDurabilty property turns it into points through
	/// Constants.FENCE_DURABILITY.
	/// </summary>
	private int m_fenceDurabilty;

	public static GameCoreScript GetInstance()
	{
		_instance = _instance ?? new GameCoreScript();
		return _instance;
	}

	/// <summary>
	/// Every key falls back to 0 except TotalCoins, which starts a new player at 500. The Full flag
	/// is stored as an int, and only 1 counts as true.
	/// </summary>
	public void LoadStats()
	{
		m_initialCoins = 500;
		m_totalCoins = PlayerPrefs.GetInt ("TotalCoins", m_initialCoins);
		m_chapter = PlayerPrefs.GetInt("Chapter", 0);
		m_waveCount = PlayerPrefs.GetInt("WaveCount", 0);
		m_lastScore = PlayerPrefs.GetInt("LastScore", 0);
		m_bestScore = PlayerPrefs.GetInt ("Score", 0);
		m_bestCombo = PlayerPrefs.GetInt ("Combo", 0);
		m_currentLife = PlayerPrefs.GetInt ("CurrentLife", 0);
		m_isFull = 1 == PlayerPrefs.GetInt ("Full", 0);
		m_qtyRepairTool = PlayerPrefs.GetInt ("RepairTool", 0);
		m_qtySlimyStone = PlayerPrefs.GetInt ("SlimyStone", 0);
		m_qtyPoisonStone = PlayerPrefs.GetInt ("PoisonStone", 0);
		m_qtyBurstShot = PlayerPrefs.GetInt ("BurstShot", 0);
		m_qtyScatterShot = PlayerPrefs.GetInt ("ScatterShot", 0);
		m_qtyOdinStone = PlayerPrefs.GetInt ("OdinStone", 0);
		m_bulletSlot = PlayerPrefs.GetInt ("BulletSlot", 0);
		m_fenceDurabilty = PlayerPrefs.GetInt ("FenceDurabilty", 0);
	}

	public void LoadVirtualGoods(uint p_vgRequestID)
	{
		// The reply is parsed as alternating ID and quantity integers split on commas and
		// newlines. Empty pieces and pieces containing "br" are dropped before parsing, so HTML
		// line breaks in the body are ignored.
		string vgData = WebRequests.GetWebRequestValue (p_vgRequestID);
		if (vgData != null) {
			var array = vgData.Split (new[]{ ',', '\n' });
			var arrayValues = new List<int>();
			foreach (var value in array) {
					if (value != string.Empty && !value.Contains("br")) {
							arrayValues.Add(int.Parse(value));
					}
			}
			int numberOfItems = arrayValues.Count;
			
			
			// Cycle through the key value pairs
			// Virtual Good ID        = The key
			// Virtual Good Quantity  = The value
			for(int i=0; i<numberOfItems; i+=2)
			{
				// IDs other than the two handled here are skipped.
				switch (arrayValues[i]) {
				case 8001:
					// The server coin count only ever raises the local total. For example, local
					// 700 and server 500 keeps 700, while server 900 replaces it.
					if(arrayValues[i+1] > m_totalCoins)
					{
						m_totalCoins = arrayValues[i+1];
						PlayerPrefs.SetInt ("TotalCoins", m_totalCoins);
						PlayerPrefs.Save ();
					}
					break;
				// The quantity paired with this ID is not read; any entry with this ID turns the
				// full flag on.
				case 9001:
					m_isFull = true;
					PlayerPrefs.SetInt ("Full", 1);
					PlayerPrefs.Save ();	
					break;
						
						}
				
			}
		}
	}

	/// <summary>
	/// Keeps the higher of the stored best and the match result for score and combo. Unlike
	/// SaveGameResults, it does not add the match's TMPCOINS to the coin total.
	/// </summary>
	private void SaveScores ()
	{
		//compare score
		if (PlayerStatsScript.SCORE > m_bestScore) {
			m_bestScore = PlayerStatsScript.SCORE;
			}
		//compare combo
		if (PlayerStatsScript.MAX_COMBO > m_bestCombo) {
			m_bestCombo = PlayerStatsScript.MAX_COMBO;
			}
		
		PlayerPrefs.SetInt("Score", m_bestScore);
		PlayerPrefs.SetInt("Combo", m_bestCombo);
		SaveCurrentCoins ();
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Writes the stock counts without calling PlayerPrefs.Save; callers save afterwards.
	/// </summary>
	private void SaveUsedItems ()
	{
		PlayerPrefs.SetInt("RepairTool", m_qtyRepairTool);
		PlayerPrefs.SetInt("SlimyStone", m_qtySlimyStone);
		PlayerPrefs.SetInt("PoisonStone", m_qtyPoisonStone);
		PlayerPrefs.SetInt("BurstShot", m_qtyBurstShot);
		PlayerPrefs.SetInt("ScatterShot", m_qtyScatterShot);
		PlayerPrefs.SetInt("OdinStone", m_qtyOdinStone);
	}

	public void ResetCurrentLevel ()
	{
		m_chapter = 0;
		m_waveCount = 0;

		PlayerPrefs.SetInt("Chapter", 0);
		PlayerPrefs.SetInt("WaveCount", 0);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Setting timeScale to 0 halts time-based updates until something sets it again.
	/// </summary>
	public void GameNotStart ()
	{
		m_gameState = Constants.STATE_NOTSTARTED;
		Time.timeScale = 0;
	}

	/// <summary>
	/// Records a match so it can be continued: best score and combo, earned coins, last score and
	/// remaining life. The wave count is written as the in-memory value plus one, so the next
	/// LoadStats resumes at the following wave while m_waveCount itself is left unchanged.
	/// </summary>
	public void SaveGameResults ()
	{
		if (PlayerStatsScript.SCORE > m_bestScore) {
			m_bestScore = PlayerStatsScript.SCORE;
		}
				
		if (PlayerStatsScript.MAX_COMBO > m_bestCombo) {
			m_bestCombo = PlayerStatsScript.MAX_COMBO;
		}
		
		m_totalCoins += PlayerStatsScript.TMPCOINS;
		SaveCurrentCoins ();
		m_lastScore = PlayerStatsScript.SCORE;
		m_currentLife = PlayerStatsScript.LIFE;
		PlayerPrefs.SetInt("LastScore", PlayerStatsScript.SCORE);
		PlayerPrefs.SetInt("Score", m_bestScore);
		PlayerPrefs.SetInt("Combo", m_bestCombo);
		PlayerPrefs.SetInt("CurrentLife", PlayerStatsScript.LIFE);
		PlayerPrefs.SetInt("Chapter", m_chapter);
		PlayerPrefs.SetInt("WaveCount", m_waveCount+1);
		SaveUsedItems ();
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Items are saved before SaveScores, whose final PlayerPrefs.Save also commits them. Time is
	/// frozen before the scene load.
	/// </summary>
	public void GameOver()
	{
		SaveUsedItems ();
		SaveScores ();
		m_gameState = Constants.STATE_GAMEOVER;
		FlurryManager.FlurryDeadEvent ();
		Time.timeScale = 0;
		Application.LoadLevel ("GameOverScene");
	}

	/// <summary>
	/// Progress is reset and the control mode set to NEW_GAME, so the next match starts from
	/// chapter 0, wave 0.
	/// </summary>
	public void Victory()
	{
		SaveUsedItems ();
		SaveScores ();
		m_gameState = Constants.STATE_VICTORY;
		FlurryManager.FlurryDeadEvent ();
		Time.timeScale = 0;
		ResetCurrentLevel ();
		m_gameControl = Constants.NEW_GAME;
		Application.LoadLevel ("VictoryScene");
	}

	
	/// <summary>
	/// Every coin change goes through here so the web service and PlayerPrefs hold the same total.
	/// Callers still need PlayerPrefs.Save.
	/// </summary>
	private void SaveCurrentCoins ()
	{
		WebRequests.SaveVirtualGoods (8001u, 65537u, 8001u, (uint)m_totalCoins);
		PlayerPrefs.SetInt ("TotalCoins", m_totalCoins);
	}
	
	/// <summary>
	/// Each product ID is compared on its own. If the full-game ID matches, only the full flag
	/// changes; a coin pack adds its amount, e.g. pack index 1 adds 2800 coins. An unknown ID
	/// changes nothing.
	/// </summary>
	public void VerifyTransaction (string p_productID)
	{
		int coin1 = 1000;
		int coin2 = 2800;
		int coin3 = 6000;
		int coin4 = 14000;

		//FULL version - 1 virtual goods ID
		if (string.Compare (p_productID, "aotrc_fullgame") == 0)
		{
			WebRequests.SaveVirtualGoods (9001u, 65537u, 9001u, 1u);
			m_isFull = true;
			PlayerPrefs.SetInt ("Full", 1);
			PlayerPrefs.Save ();
		}
			
		if (string.Compare (p_productID, IDConstants.IAB_COINPACK_ID[0]) == 0)
		{
			m_totalCoins += coin1;
			SaveCurrentCoins();
			PlayerPrefs.Save ();
		}
		if (string.Compare (p_productID, IDConstants.IAB_COINPACK_ID[1]) == 0)
		{
			m_totalCoins += coin2;
			SaveCurrentCoins();
			PlayerPrefs.Save ();
		}
		if (string.Compare (p_productID, IDConstants.IAB_COINPACK_ID[2]) == 0)
		{
			m_totalCoins += coin3;
			SaveCurrentCoins();
			PlayerPrefs.Save ();
		}
		if (string.Compare (p_productID, IDConstants.IAB_COINPACK_ID[3]) == 0)
		{
			m_totalCoins += coin4;
			SaveCurrentCoins();
			PlayerPrefs.Save ();
		}
	}

	public void syncTapPoints ()
	{
		//Get the total number of Points each time when Store Front intialized
		TapjoyAndroid.getTapPoints ();
		
		//Check the getTapPoints resutls status
		//When there is an error (like the timeout or network connection error)
		//Triger the spendTapPoints request again for checking the isSpendTapFailed status
		if (TapjoyAndroidManager.s_isSpendTapFailed) {
						
						TapjoyAndroid.spendTapPoints (0);
				}
		else
		{
		
		// Taken only when the failure flag is clear. Otherwise m_tapPoints keeps whatever value it
		// already had.
		m_tapPoints = TapjoyAndroidManager.s_totalTapPoints;
		}
				
				
		//Spend All points after the total points retrieved successful
		//Send Point to the server
		if (m_tapPoints > 0) {
						// The points are credited as coins one for one, and then the same amount
						// is spent so it is not credited a second time.
						m_totalCoins += m_tapPoints;
						SaveCurrentCoins ();
						PlayerPrefs.Save ();
						TapjoyAndroid.spendTapPoints (m_tapPoints);
						//Credited once: clear the stale totals until the balance is reported again
						m_tapPoints = TapjoyAndroidManager.s_totalTapPoints = 0;
						TapjoyAndroid.getTapPoints ();
				}
	}

	/// <summary>
	/// Works only while the game state is 1. The cap is 100 plus the durability table value, plus
	/// another 100 when the full flag is set. A tool is used only if life is at least 25 below that
	/// cap, so the 25-point repair never goes past it. For example, with a table value of 50 and no
	/// full flag the cap is 150, and life 126 is refused.
	/// </summary>
	public void RepairFence ()
	{
		if(GetInstance().state == 1)
		{
			int fenceDur = 0;
			if(isFull){
				fenceDur = 100+fenceDurabilty+100;
			}else{
				fenceDur = 100+fenceDurabilty;
			}
			if( qtyRepairTool > 0 && PlayerStatsScript.LIFE <= (fenceDur-25) ){
				qtyRepairTool --;
				PlayerStatsScript.LIFE += 25;
			}
 		}
	}

	/// <summary>
	/// PlayerStatsScript.POWER_TYPE is changed directly, so the new bullet applies from the next
	/// frame.
	/// </summary>
	public void EquipBulletType (int p_bulletType)
	{
		m_isPowerUp = false; //disable the power up during equip the ball
		m_equippedBullet = p_bulletType;
		PlayerStatsScript.POWER_TYPE = m_equippedBullet;
	}

	/// <summary>
	/// The price is checked before anything changes. A short balance only sets the flag and leaves
	/// coins and stock as they were.
	/// </summary>
	public void BuyRepairTool ()
	{
		int itemPrice = 300;

		if (m_totalCoins < itemPrice)
						m_isSufficientFund = true;
				else
		{
						m_isSufficientFund = false;
						m_totalCoins -= itemPrice;
						m_qtyRepairTool ++;
						SaveCurrentCoins ();
						PlayerPrefs.SetInt ("RepairTool", m_qtyRepairTool);
						PlayerPrefs.Save ();
				}
	}

	/// <summary>
	/// One purchase adds 30 charges of the stone for 500 coins. The other stones and shots below
	/// follow the same pattern.
	/// </summary>
	public void BuySlimyStone ()
	{
		int itemPrice = 500;
		
		if (m_totalCoins < itemPrice)
			m_isSufficientFund = true;
		else
		{
			m_isSufficientFund = false;
			m_totalCoins -= itemPrice;
			m_qtySlimyStone += 30;
			SaveCurrentCoins ();
			PlayerPrefs.SetInt ("SlimyStone", m_qtySlimyStone);
			PlayerPrefs.Save ();
		}
	}

	public void BuyPoisonStone ()
	{
		int itemPrice = 500;
		
		if (m_totalCoins < itemPrice)
						m_isSufficientFund = true;
				else
		{
			m_isSufficientFund = false;
			m_totalCoins -= itemPrice;
			m_qtyPoisonStone += 30;
			SaveCurrentCoins ();
			PlayerPrefs.SetInt ("PoisonStone", m_qtyPoisonStone);
			PlayerPrefs.Save ();
		}
	}

	public void BuyBurstShot ()
	{
		int itemPrice = 500;
		
		if (m_totalCoins < itemPrice)
						m_isSufficientFund = true;
				else
		{
			m_isSufficientFund = false;
			m_totalCoins -= itemPrice;
			m_qtyBurstShot += 30;
			SaveCurrentCoins ();
			PlayerPrefs.SetInt ("BurstShot", m_qtyBurstShot);
			PlayerPrefs.Save ();
		}
	}

	public void BuyScatterShot ()
	{
		int itemPrice = 500;
		
		if (m_totalCoins < itemPrice)
						m_isSufficientFund = true;
				else
		{
			m_isSufficientFund = false;
			m_totalCoins -= itemPrice;
			m_qtyScatterShot += 30;
			SaveCurrentCoins ();
			PlayerPrefs.SetInt ("ScatterShot", m_qtyScatterShot);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Costs twice the other 30-charge items.
	/// </summary>
	public void BuyOdinStone ()
	{
		int itemPrice = 1000;
		
		if (m_totalCoins < itemPrice)
						m_isSufficientFund = true;
				else
		{
			m_isSufficientFund = false;
			m_totalCoins -= itemPrice;
			m_qtyOdinStone += 30;
			SaveCurrentCoins ();
			PlayerPrefs.SetInt ("OdinStone", m_qtyOdinStone);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// The cap of 2 keeps the index into Constants.PRICE_BULLETSLOT at 0 or 1. Each price is the
	/// cost of the next level, taken from the current level.
	/// </summary>
	public void UpgradeBulletSlot ()
	{
		if (m_bulletSlot < 2) {
						int itemPrice = Constants.PRICE_BULLETSLOT [m_bulletSlot];
						m_isMaxUpgade = false;

						if (m_totalCoins >= itemPrice) {
								m_isSufficientFund = false;
								m_totalCoins -= itemPrice;
								m_bulletSlot += 1;
								SaveCurrentCoins ();
								PlayerPrefs.SetInt ("BulletSlot", m_bulletSlot);
								PlayerPrefs.Save ();
						} else {
								m_isSufficientFund = true;
						}

				} else {
						m_isMaxUpgade = true;
				}
	}

	/// <summary>
	/// The same pattern as UpgradeBulletSlot, but up to level 5, so PRICE_FENCEDURABILITY is
	/// indexed 0 to 4.
	/// </summary>
	public void UpgradeFenceDurability ()
	{
		if (m_fenceDurabilty < 5) {
			int itemPrice = Constants.PRICE_FENCEDURABILITY [m_fenceDurabilty];
			m_isMaxUpgade = false;
			
			if (m_totalCoins >= itemPrice) {
				m_isSufficientFund = false;
				m_totalCoins -= itemPrice;
				m_fenceDurabilty += 1;
				SaveCurrentCoins ();
				PlayerPrefs.SetInt ("FenceDurabilty", m_fenceDurabilty);
				PlayerPrefs.Save ();
			} else {
				m_isSufficientFund = true;
			}
			
		} else {
			m_isMaxUpgade = true;
		}
	}


	public bool UnlockSlot2 ()
	{
		bool isUnlocked = false;
		// && binds tighter than ||, so this is true at wave 1 or later in a non-negative chapter,
		// or in any chapter of 1 or more. The other Unlock checks differ only in the wave
		// threshold: 3, 5 or 7.
		if (m_chapter >= 0 && (m_waveCount >= 1) || m_chapter >= 1)
			isUnlocked = true;

		return isUnlocked;
	}
	public bool UnlockFire ()
	{
		bool isUnlocked = false;
		if (m_chapter >= 0 && (m_waveCount >= 1) || m_chapter >= 1)
			isUnlocked = true;
		
		return isUnlocked;
	}
	
	public bool UnlockFreeze ()
	{
		bool isUnlocked = false;
		if (m_chapter >= 0 && (m_waveCount >= 3) || m_chapter >= 1)
			isUnlocked = true;
		
		return isUnlocked;
	}


	public bool UnlockGround ()
	{
		bool isUnlocked = false;
		if (m_chapter >= 0 && (m_waveCount >= 5) || m_chapter >= 1)
			isUnlocked = true;
		
		return isUnlocked;
	}
	
	public bool UnlockLightning ()
	{
		bool isUnlocked = false;
		if (m_chapter >= 0 && (m_waveCount >= 7) || m_chapter >= 1)
			isUnlocked = true;
		
		return isUnlocked;
	}
		
	public void SetEnemyPreview (int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9)
	{
		m_enemyPrev [0] = 0;
		m_enemyPrev [1] = p1;
		m_enemyPrev [2] = p2;
		m_enemyPrev [3] = p3;
		m_enemyPrev [4] = p4;
		m_enemyPrev [5] = p5;
		m_enemyPrev [6] = p6;
		m_enemyPrev [7] = p7;
		m_enemyPrev [8] = p8;
		m_enemyPrev [9] = p9;
	}

	public int qtyRepairTool
	{
		get{ return m_qtyRepairTool; }
		set{ m_qtyRepairTool = value; }
	}
	
	public int qtySlimyStone
	{
		get{ return m_qtySlimyStone; }
		set{ m_qtySlimyStone = value; }
	}

	public int qtyPoisonStone
	{
		get{ return m_qtyPoisonStone; }
		set{ m_qtyPoisonStone = value; }
	}

	public int qtyBurstShot
	{
		get{ return m_qtyBurstShot; }
		set{ m_qtyBurstShot = value; }
	}
	public int qtyScatterShot
	{
		get{ return m_qtyScatterShot; }
		set{ m_qtyScatterShot = value; }
	}
	
	public int qtyOdinStone
	{
		get{ return m_qtyOdinStone; }
		set{ m_qtyOdinStone = value; }
	}

	public int qtybulletSlot
	{
		get{ return m_bulletSlot; }
	}

	public int qtyfenceDurabilty
	{
		get{ return m_fenceDurabilty; }
	}

	public int fenceDurabilty
	{
		// The level indexes the table, so this returns points, while qtyfenceDurabilty returns the
		// level itself.
		get{ return Constants.FENCE_DURABILITY[m_fenceDurabilty]; }
	}

	public int totalCoins
	{
		set{ m_totalCoins = value; }

		get{ return m_totalCoins; }
	}

	public int tapPoints
	{
		get{ return m_tapPoints; }
	}

	public int lastScore
	{
		get{ return m_lastScore; }
	}
	
	public int bestScore
	{
		get{ return m_bestScore; }
	}

	public int bestCombo
	{
		get{ return m_bestCombo; }
	}

	public int currentLife
	{
		get{ return m_currentLife; }
	}

	public int state
	{
		set{ m_gameState = value; }
		
		get{ return m_gameState; }
	}

	public int gameControl
	{
		set{ m_gameControl = value; }
		
		get{ return m_gameControl; }
	}

	public int waveState
	{
		set{ m_waveState = value; }
		
		get{ return m_waveState; }
	}

	public int waveType
	{
		set{ m_waveType = value; }
		
		get{ return m_waveType; }
	}

	public int waveCount
	{
		set{ m_waveCount = value; }
		
		get{ return m_waveCount; }
	}

	public int chapter
	{
		set{ m_chapter = value; }
		
		get{ return m_chapter; }
	}

	public int fenceState
	{
		set{ m_fenceState = value; }
		
		get{ return m_fenceState; }
	}

	/// <summary>
	/// Returns the array itself, so changes made by callers write straight into this object's
	/// preview data.
	/// </summary>
	public int[] enemyPreview
	{
		get{ return m_enemyPrev; }
	}

	public int isNewEnemy
	{
		set{ m_isNewEnemy = value; }
		
		get{ return m_isNewEnemy; }
	}

	public int totalEnemy
	{
		set{ m_totalEnemy = value; }
		
		get{ return m_totalEnemy; }
	}
	
	public int equippedBullet
	{
		set{ m_equippedBullet = value; }
		
		get{ return m_equippedBullet; }
	}

	public float powerDuration
	{
		set{ m_powerDuration = value; }
		
		get{ return m_powerDuration; }
	}

	public float pauseTime
	{
		set{ m_pauseTimer = value; }
		
		get{ return m_pauseTimer; }
	}

	public bool isPowerUp
	{
		set{ m_isPowerUp = value; }
		
		get{ return m_isPowerUp; }
	}
	
	public bool isElemental
	{
		set{ m_isElemental = value; }
		
		get{ return m_isElemental; }
	}

	public bool isSufficientFund
	{
		set{ m_isSufficientFund = value; }
		
		get{ return m_isSufficientFund; }
	}

	public bool isMaxUpgade
	{
		set{ m_isMaxUpgade = value; }

		get{ return m_isMaxUpgade; }
	}

	public bool isEquip
	{
		set{ m_isEquip = value; }
		
		get{ return m_isEquip; }
	}

	public bool isFull
	{
		set{ m_isFull = value; }
		
		get{ return m_isFull; }
	}
}
