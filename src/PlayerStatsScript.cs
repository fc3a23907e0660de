/*
 * Runs one match's live stats, kept mostly in public static fields that other scripts change and
 * GameCoreScript reads when the match ends. Start sets up life and counters, taking life and score
 * from GameCoreScript when a game is being continued. Each frame, Update matches the bullet type
 * to the stock available, derives fence damage from life and combo points from the combo, and
 * handles zero life: it ends the game after a delay, or in a bonus wave restores life and restarts
 * the bonus.
 */
using UnityEngine;

public class PlayerStatsScript : MonoBehaviour {



	private GameCoreScript m_coreScript;
	private BonusTimerScript m_bonusScript;
	private GameSfxScript m_sfxScript;

	private GameObject m_defaultBullet;
	private GameObject m_normalBullet;
	private GameObject m_scatterBullet;
	private GameObject m_burstBullet;
	private GameObject m_freezeBullet;
	private GameObject m_fireBullet;
	private GameObject m_lightningBullet;
	private GameObject m_groundBullet;
	private GameObject m_poisonBullet;
	private GameObject m_odinBullet;
	private GameObject m_slimyBullet;
	private GameObject m_ultimateBullet;
	private int m_initialLife;
	private int m_fenceDurability;
	private float m_gameOverTime;
	private bool m_isFull;

	/// <summary>
	/// These are statics, so their values carry over between scenes until InitValues resets them.
	/// </summary>
	public static int LIFE = 0;
	public static int SCORE = 0;
	public static int TMPCOINS = 0;
	public static int COMBO = 0;
	public static int POWER_TYPE = 0;
	public static int COMBO_POINT = 0;
	public static int MAX_COMBO = 0;
	public static int POWERQTY = 0;
	public static int TMP_POWERQTY = 0;
	public static GameObject BULLET_TYPE = null;

	void Awake ()
	{
		m_coreScript = GameCoreScript.GetInstance ();
		m_bonusScript = Camera.main.GetComponent (typeof(BonusTimerScript)) as BonusTimerScript;
		m_sfxScript = m_sfxScript ?? GameObject.FindWithTag ("GameSfx").GetComponent (typeof(GameSfxScript)) as GameSfxScript;
	}

	// Use this for initialization
	void Start () {
		m_isFull = m_coreScript.isFull;
		InitValues ();
	}

	void InitValues ()
	{
		m_fenceDurability = m_coreScript.fenceDurabilty;
		if (m_isFull) {
			m_fenceDurability += 100;
			}
		
		// The same cap that GameCoreScript.RepairFence uses: 100 plus table durability, plus 100
		// for the full flag.
		m_initialLife = 100 + m_fenceDurability;
		LIFE = m_initialLife;
		SCORE = 0;
		TMPCOINS = 0;
		COMBO = 0;
		POWER_TYPE = Constants.NORMAL_TYPE;
		COMBO_POINT = 0;
		MAX_COMBO = 0;
		TMP_POWERQTY = 0;
		m_gameOverTime = 1.0f;

		if(m_coreScript.gameControl == Constants.CONTINUE_GAME)
		{
			LIFE = m_coreScript.currentLife;
			SCORE = m_coreScript.lastScore;
		}
	}
	
	// Update is called once per frame
	void Update () {
		SetPowers ();
		TempPowerChecker ();
		PowerChecker ();
		LifeChecker ();
		ComboChecker ();
		if (LIFE <= 0 && m_coreScript.waveType != Constants.BONUS) {
						GameOverDelay ();
				} else if (LIFE <= 0 && m_coreScript.waveType == Constants.BONUS) {
						LIFE = m_initialLife;
						m_bonusScript.RestartBonus ();
				}
		
		
	}

	void SetPowers ()
	{
		// Types not listed, such as the normal type, leave POWERQTY at its last value.
		switch (POWER_TYPE) {
		case Constants.SLIMY_TYPE:
			POWERQTY = m_coreScript.qtySlimyStone;
			break;
		case Constants.POISON_TYPE:
			POWERQTY = m_coreScript.qtyPoisonStone;
			break;
		case Constants.BURST_TYPE:
			POWERQTY = m_coreScript.qtyBurstShot;
			break;
		case Constants.SCATTER_TYPE:
			POWERQTY = m_coreScript.qtyScatterShot;
			break;
		case Constants.ODIN_TYPE:
			POWERQTY = m_coreScript.qtyOdinStone;
			break;
		default:
			break;
				}
		}

	void PowerChecker ()
	{
		// Returns to the normal bullet once the stock runs out, unless a power-up or elemental
		// mode is active.
		if(POWERQTY <= 0 && !m_coreScript.isPowerUp && !m_coreScript.isElemental)
					POWER_TYPE = Constants.NORMAL_TYPE;
			}

	void TempPowerChecker ()
	{
		// When the temporary charges are used up, the player goes back to the bullet chosen with
		// EquipBulletType.
		if (TMP_POWERQTY <= 0 && m_coreScript.isPowerUp) {
						m_coreScript.isPowerUp = false;
						POWER_TYPE = m_coreScript.equippedBullet;
				}
	}

	void LifeChecker ()
	{
		// The cast truncates the results. For example, initial life 150 gives thresholds 112, 75
		// and 37, and life above 112 counts as undamaged.
		int threeQuarters = (int)(m_initialLife * 0.75);
		int half = (int)(m_initialLife * 0.50);
		int quarter = (int)(m_initialLife * 0.25);

		if (LIFE <= threeQuarters && LIFE > half) {
						m_coreScript.fenceState = Constants.FENCE_MILD_DMG;
				}else if (LIFE <= half && LIFE > quarter) {
						m_coreScript.fenceState = Constants.FENCE_MODERATE_DMG;
				}else if (LIFE <= quarter && LIFE > 0) {
						m_coreScript.fenceState = Constants.FENCE_CRITICAL_DMG;
				}else if(LIFE <= 0){
						m_coreScript.fenceState = Constants.FENCE_DESTROYED; //No Fence
				}else{
						m_coreScript.fenceState = Constants.FENCE_NO_DMG;
				}
	}

	void GameOverDelay ()
	{
		// Counts down from 1 second, set in InitValues, so GameOver runs after about one second of
		// zero life.
		m_gameOverTime -= Time.deltaTime;
		
		if (m_gameOverTime <= 0)
			m_coreScript.GameOver ();
	}


	void ComboChecker ()
	{
		if (COMBO > MAX_COMBO) {
						MAX_COMBO = COMBO;
				}
		
		// All six ranges are checked and the last match wins. The checks after the loop then
		// override it: over 200 gives 3000, and under 5 gives 0.
		for(int i = 0; i <= 5; i++)
				{
						if (COMBO >= Constants.COMBO_MIN[i] && COMBO <= Constants.COMBO_MAX[i])
								COMBO_POINT = Constants.COMBO_BONUS[i];
				} 
		
		if (COMBO > 200)
			COMBO_POINT = 3000;
		else if (COMBO < 5)
			COMBO_POINT = 0;
	}
}
