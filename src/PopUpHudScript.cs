using UnityEngine;

/*	Script: PopUpHudScript.cs
    Description: A manager that handles the GUI (front-end) for the game.
*/

public class PopUpHudScript : MonoBehaviour
{
    //---------------------FINAL VARIABLES------------------

	private const int LABEL_LINE1 = 0;
	private const int LABEL_LINE2 = 1;	
	private const int OK_BTN = 2;
	private const int NEXT_WAVE = 3;
	private const int BOX = 4;
	
	//--------------------END OF FINAL VARIABLES------------
	
	private GUIStyle 	m_robinFilled20Style;
	private GUIStyle 	m_textOutline30Style;
	private GUIStyle 	m_textIn30Style;
	private GUIStyle 	m_textIn20Style;
	private GUIStyle 	m_textMidLeft20;
	private GUIStyle 	m_fontMidLeftBlck20;
	private GUIStyle 	m_btnYesStyle;
	private GUIStyle 	m_btnCancelStyle;
	private GUIStyle 	m_btnOkStyle;
	private GUIStyle 	m_repair;
	private GUIStyle 	m_bulletSlot;
	private GUIStyle 	m_chickenBtn;	

	/// <summary>
	/// Tint for the glow drawn around a new enemy; ShowEnemyPreview rewrites its alpha every frame
	/// and assigns it to GUI.color.
	/// </summary>
	public Color title_blink = GUI.color;
	/// <summary>
	/// Cleared by DisableBlinking whenever any enemy card flag or the bullet popup flag is set, so
	/// the glow only pulses while no card is open.
	/// </summary>
	private bool 		m_isBlinking = true;
	private bool 		m_isShowResultsPopup = false;
	/// <summary>
	/// Set while a card or chooser is on top; several popups assign GUI.enabled = !m_isShowPopup,
	/// so this greys out their controls underneath.
	/// </summary>
	private bool 		m_isShowPopup = false;
 	private bool 		m_isQMainMenuPopup = false;
	private bool 		m_isBulletPopup = false;
	/// <summary>
	/// Set true only on the frame a confirm button is clicked, false on every other frame those
	/// popups draw; ShowCountDown copies it into GUI.enabled.
	/// </summary>
	private bool 		m_enableGui	= false;
	private bool 		m_isPausePopup = false;
	private bool 		m_isInventoryPopup = false;
	private bool 		m_isEquipped = false;
	private bool 		m_isEnemyPrevPopup = false;
	private bool 		m_isClassicPopup = false;
	private bool 		m_isFlamingPopup = false;
	private bool 		m_isColdCutPopup = false;
	private bool 		m_isZappyPopup = false;
	private bool 		m_isHardRoastedPopup = false;
	private bool 		m_isMummyPopup = false;
	private bool 		m_isZombiePopup = false;
	private bool 		m_isBoxerPopup = false;
	private bool 		m_isMadPopup = false;
	private bool 		m_isPsychoPopup = false;
	private bool 		m_isGiantMadPopup = false;
	private bool 		m_isGiantFearlessPopup = false;
	private bool 		m_countDownPopUp = false;

	/// <summary>
	/// Screen size divided by the base design size; for example a screen twice the base width gives
	/// 2, doubling every width built by GeneratedRect.
	/// </summary>
	private float m_normRatioX;
	private float m_normRatioY;
	/// <summary>
	/// Position unit per axis: UIConstants.BUFFER scaled by the same ratio, so GeneratedRect left
	/// and top values count buffer steps rather than pixels.
	/// </summary>
	private float m_bufferX;
	private float m_bufferY;

	/// <summary>
	/// Bullet type chosen in ShowBullets, or the type already in the clicked slot; SlotChecker
	/// copies it into m_slot[m_slotCheck]. Its values are also used as indexes into the 13-entry
	/// style arrays.
	/// </summary>
	private int m_power;
	/// <summary>
	/// Which of slots 1 to 4 the bullet chooser is filling; it stays 0 until a slot is clicked, and
	/// for 0 SlotChecker writes nothing.
	/// </summary>
	private int m_slotCheck;
	/// <summary>
	/// In this class it is set to 1 only by ShowResultScreen; while it is still 0, the Yes button
	/// of the enemy preview also starts the countdown.
	/// </summary>
	private int playCount;

	private SoundsScript 		m_sounds;		// Sounds
	private GameCoreScript 		m_coreScript;			// Game Core Script
	private BonusTimerScript 	m_bonusTimer;       // Times up Script     
	private GuiOptionsScript 	m_settings;
	private GuiShopScript    	m_shop;
	private InGameBGMScript 	m_inGameBGM;

	private InGameSpellsScript m_spellsScript;

	/// <summary>
	/// Layout rectangles filled once in Awake; rectangles used inside a GUI.BeginGroup are relative
	/// to that group's top-left corner.
	/// </summary>
	private Rect[] m_quitRects = new Rect[6];
	private Rect[] m_resultRects = new Rect[6];
	private Rect[] m_enemyPopupRect = new Rect[5];
	private Rect[] m_pauseRects = new Rect[4];
	private Rect[] m_inventoryRects = new Rect[12];
	private Rect[] m_equippedRects = new Rect[10];	
	private Rect[] m_resultPopupRects = new Rect[9];
	private Rect[] m_enemyPreviewRects = new Rect[16];
	private Rect[] m_enemyBgRects = new Rect[9];
	private Rect[] m_bulletsPopupRects = new Rect[3];
	private Rect[] m_bulletBtns = new Rect[11];
	private Rect[] m_bulletsQtyRects = new Rect[11];	
	private Rect[] m_rectCountDown = new Rect[4];

	/// <summary>
	/// One style per enemy picture; ShowEnemyPreview indexes it with enemy type + 1, so types must
	/// lie between -1 and 11.
	/// </summary>
	private GUIStyle[] m_enemyChix = new GUIStyle[13];
	private GUIStyle[] m_btnPauseMenuStyle = new GUIStyle[3];
	private GUIStyle[] m_btnStyle = new GUIStyle[3];
	private GUIStyle[] m_resultBtnStyle = new GUIStyle[3];
	private GUIStyle[] m_bulletStyle = new GUIStyle[13];
	private GUIStyle[] m_btnSelect = new GUIStyle[13];
	private GUIStyle[] m_countDownStyle = new GUIStyle[4];

	/// <summary>
	/// Cooldown effect objects created from Resources in InitElementalPrefabs; each carries a
	/// button script and an InGameSpellsScript.
	/// </summary>
	private GameObject m_fireHolder;
	private GameObject m_freezeHolder;
	private GameObject m_lightningHolder;
	private GameObject m_groundHolder;
	private GameObject m_ultiHolder;

	private FireButtonScript      m_fireScript;
	private FreezeButtonScript    m_freezeScript;
	private MudButtonScript       m_mudSript;
	private LightningButtonScript m_lightningScript;
	private UltimateStoneButonScript m_ultiScript;

	/// <summary>
	/// Card visibility per enemy: entry t + 1 belongs to enemy type t, and the Show card methods
	/// draw UIConstants.POP_CHIX[entry - 1]. Entry 0 is never used as a card.
	/// </summary>
	private bool[] enemyPreviewPopupArray = new bool[13];
	/// <summary>
	/// Bullet type held by each equip slot; only entries 1 to 4 are used, and all start at 0.
	/// </summary>
	private int[] m_slot = new int[5];
	/// <summary>
	/// Enemy types shown in the preview grid; entries 1 to 9 fill the nine cells, and a value below
	/// 0 leaves that cell empty.
	/// </summary>
	private int[] m_enemyType = new int[12];

	//---------------ACCESS SORROUNDING FUNCTIONS-------------------------

    // Checks if the ShowResultsPopup is still true or not.
	public bool showResults { 
		get { return m_isShowResultsPopup; }
		set { 
			m_isShowResultsPopup = value; }
	}
	// Checks if the Enemy Preview Popup is active or not.
	public bool showEnemyPreview {
		get { return m_isEnemyPrevPopup; }
		set { 
			m_isEnemyPrevPopup = value; }
	}
	// Checks if the Choose Bullet Popup is active or not.
	public bool showChooseBullets {
		get { return m_isBulletPopup; }
		set { 
			m_isBulletPopup = value; }
	}
	// Checks if the Inventory Popup is active or not.
	public bool showInventory {
		get { return m_isInventoryPopup; }
		set { 
			m_isInventoryPopup = value; }
	}
	// Checks if the Equipped Bullet Popup is active or not.
	public bool showEquipped {
		get { return m_isEquipped; }
		set { 
			m_isEquipped = value; }
	}
	// Checks if Pause menu Popup is active or not.
	public bool showPauseMenu {
		get { return m_isPausePopup; }
		set { 
			m_isPausePopup = value; }
	}
	// Checks if Main Menu Confirmation Popup is active or not.
	public bool showMainMenuConfirmation {
		get { return m_isQMainMenuPopup; }
		set { 
			m_isQMainMenuPopup = value; }
	}
 	// Checks if a popup is still shown or not. 
	public bool showPopUp {
		get { return m_isShowPopup; }
		set { m_isShowPopup = value; }
	}
 	// Checks if the ClasicPopUp is still true or not.  
	public bool showClassic {
		// Entries 1 to 12 follow the enemy order of the Show card methods; setting one true makes
		// that card visible to whatever checks these properties.
		get { return enemyPreviewPopupArray[1]; }
		set { enemyPreviewPopupArray[1] = value; }
	}
 	// Checks if the ShowFlamingPopup is still true or not.  
	public bool showFlaming {
		get { return enemyPreviewPopupArray[2]; }
		set { enemyPreviewPopupArray[2] = value; }
	}
 	// Checks if the ShowColdCutPopup is still true or not.
	public bool showColdCut {
		get { return enemyPreviewPopupArray[3]; }
		set { enemyPreviewPopupArray[3] = value; }
	}
 	// Checks if the ShowZappyPopup is still true or not. 
	public bool showZappy {
		get { return enemyPreviewPopupArray[4]; }
		set { enemyPreviewPopupArray[4] = value; }
	}
	// Checks if the ShowHardRoastedPopup is still true or not.
	public bool showHardRoasted {
		get { return enemyPreviewPopupArray[5]; }
		set { enemyPreviewPopupArray[5] = value; }
	}
	// Checks if the ShowMummyPopup is still true or not.
	public bool showMummy {
		get { return enemyPreviewPopupArray[6]; }
		set { enemyPreviewPopupArray[6] = value; }
	}
 	// Checks if the ShowZombiePopup is still true or not.
	public bool showZombie {
		get { return enemyPreviewPopupArray[7]; }
		set { enemyPreviewPopupArray[7] = value; }
	}
 	// Checks if the ShowBoxerPopup is still true or not.
	public bool showBoxer {
		get { return enemyPreviewPopupArray[8]; }
		set { enemyPreviewPopupArray[8] = value; }
	}
 	// Checks if the ShowMadPopup is still true or not. 
	public bool showMad {
		get { return enemyPreviewPopupArray[9]; }
		set { enemyPreviewPopupArray[9] = value; }
	}
 	// Checks if the ShowPsychoPopup is still true or not.
	public bool showPsycho {
		get { return enemyPreviewPopupArray[10]; }
		set { enemyPreviewPopupArray[10] = value; }
	}
	// Checks if the ShowGiantMadPopup is still true or not.
	public bool showGiantMad {
		get { return enemyPreviewPopupArray[11]; }
		set { enemyPreviewPopupArray[11] = value; }
	}
 	// Checks if the ShowGiantFearlessPopup is still true or not.
	public bool showGiantFearless {
		get { return enemyPreviewPopupArray[12]; }
		set { enemyPreviewPopupArray[12] = value; }
	} 
	// Checks if the countDownPopUp is still true or not. 
	public bool showCountdown {
		get { return m_countDownPopUp; }
		set { m_countDownPopUp = value; }
	}
	
	//-------------------END OF ACCESS SORROUNDING FUNCTIONS-------------------------

	private void Awake () {
	
		m_coreScript = GameCoreScript.GetInstance();
		// The private field is still null here, so a new BonusTimerScript is added to this object
		// and kept for the wave buttons.
		m_bonusTimer = m_bonusTimer ?? gameObject.AddComponent(typeof(BonusTimerScript)) as BonusTimerScript;

		// calculate normalized ratios for GUI offsetting
		m_normRatioX = Screen.width / (float)UIConstants.BASE_WIDTH;
		// Rect positions and sizes below are in base-resolution units, and these ratios map them
		// to the real screen.
		m_normRatioY = Screen.height / (float)UIConstants.BASE_HEIGHT;

		m_bufferX = UIConstants.BUFFER * m_normRatioX;
		m_bufferY = UIConstants.BUFFER * m_normRatioY;

		// Pause Rects
		m_pauseRects[0] = GeneratedRect (40, 50, 150, 350);
		m_pauseRects[1] = GeneratedRect (45, 50, 110, 85);
		m_pauseRects[2] = GeneratedRect (45, 75, 100, 85);
		m_pauseRects[3] = GeneratedRect (45, 96, 100, 85);

		// Inventory Rects
		m_inventoryRects[0] = GeneratedRect (8, 145, 427, 208);
		m_inventoryRects[1] = GeneratedRect (12, 149, 64, 63);
		m_inventoryRects[2] = GeneratedRect (13, 170, 90, 90);
		m_inventoryRects[3] = GeneratedRect (38, 170, 90, 90);
		m_inventoryRects[4] = GeneratedRect (63, 170, 90, 90);
		m_inventoryRects[5] = GeneratedRect (88, 170, 90, 90);
		m_inventoryRects[6] = GeneratedRect (88, 147, 90, 90);
		m_inventoryRects[7] = GeneratedRect (15, 185, 50, 50);
		m_inventoryRects[8] = GeneratedRect (40, 185, 50, 50);
		m_inventoryRects[9] = GeneratedRect (65, 185, 50, 50);
		m_inventoryRects[10] = GeneratedRect (90, 185, 50, 50);
		m_inventoryRects[11] = GeneratedRect (22, 160, 50, 50);

		// Equippped Rects
		m_equippedRects[0] = new Rect(3 * m_normRatioX, 135 * m_bufferY, 64 * m_normRatioX, 64 * m_normRatioY);
		m_equippedRects[1] = new Rect(25 * m_normRatioX, 143 * m_bufferY, 50 * m_normRatioX, 50 * m_normRatioY);
		m_equippedRects[2] = new Rect(3 * m_normRatioX, 20 * m_bufferY, 64 * m_normRatioX, 64 * m_normRatioY);
        m_equippedRects[3] = new Rect(3 * m_normRatioX, 40 * m_bufferY, 64 * m_normRatioX, 64 * m_normRatioY);
        // Slots 3 and 4 are anchored to the right edge: for example Screen.width minus 85 scaled
        // pixels, so they keep their distance from the edge at any width.
        m_equippedRects[4] = new Rect(Screen.width - 85 * m_normRatioX, 20 * m_bufferY, 64 * m_normRatioX, 64 * m_normRatioY);
        m_equippedRects[5] = new Rect(Screen.width - 85 * m_normRatioX, 40 * m_bufferY, 64 * m_normRatioX, 64 * m_normRatioY);
        m_equippedRects[6] = new Rect(25 * m_normRatioX, 28 * m_bufferY, 50 * m_normRatioX, 50 * m_normRatioY);
        m_equippedRects[7] = new Rect(25 * m_normRatioX, 48 * m_bufferY, 50 * m_normRatioX, 50 * m_normRatioY);
        m_equippedRects[8] = new Rect(Screen.width - 55 * m_normRatioX, 28 * m_bufferY, 50 * m_normRatioX, 50 * m_normRatioY);
        m_equippedRects[9] = new Rect(Screen.width - 55 * m_normRatioX, 48 * m_bufferY, 50 * m_normRatioX, 50 * m_normRatioY);
        
        // Results Rects
		m_resultRects[3] = GeneratedRect (27, 50, 284, 335);
		m_resultRects[4] = GeneratedRect (0, 0, 284, 335);
		m_resultRects[0] = GeneratedRect (5, 10, 225, 200);
		m_resultRects[5] = GeneratedRect (6, 11, 222, 200);	
		m_resultRects[2] = GeneratedRect (20, 60, 125, 68);
		
		// Enemy Rects
		m_enemyPopupRect[0] = GeneratedRect (17, 30, 357, 500);
		m_enemyPopupRect[1] = GeneratedRect (0, 0, 357, 500);
		m_enemyPopupRect[2] = GeneratedRect (75, 00, 40, 45);
		m_enemyPopupRect[3] = GeneratedRect (0, 16, 274, 50);
		m_enemyPopupRect[4] = GeneratedRect (2, 17, 340, 50);
		
		// Quit Rects
		m_quitRects[0] = GeneratedRect (27, 50, 284, 335);
		m_quitRects[1] = GeneratedRect (0, 0, 284, 335);
		m_quitRects[2] = GeneratedRect (10.8f, 1.8f, 200, 300);
		m_quitRects[3] = GeneratedRect (10, 1, 200, 300);
		m_quitRects[4] = GeneratedRect (8, 62, 94, 60);
		m_quitRects[5] = GeneratedRect (35, 62, 94, 60);
		
		// Result Popup Rects
		m_resultPopupRects[0] = GeneratedRect (10, 18, 265, 50);
		m_resultPopupRects[1] = GeneratedRect (10, 28, 265, 50);
		m_resultPopupRects[2] = GeneratedRect (10, 38, 265, 50);
		m_resultPopupRects[3] = GeneratedRect (10, 48, 265, 50);
		m_resultPopupRects[4] = GeneratedRect (5, 60, 75, 68);
		m_resultPopupRects[5] = GeneratedRect (25, 60, 75, 68);
		m_resultPopupRects[6] = GeneratedRect (45, 60, 75, 68);
		m_resultPopupRects[7] = GeneratedRect (10, 8, 265, 50);
		m_resultPopupRects[8] = GeneratedRect (35, 10, 100, 75);
		
		// Enemy Preview Rects
		m_enemyPreviewRects[0] = new Rect (0, 0, Screen.width, Screen.height);
		m_enemyPreviewRects[1] = GeneratedRect (15, 15, 93, 89);
		m_enemyPreviewRects[2] = GeneratedRect (50, 15, 93, 89);
		m_enemyPreviewRects[3] = GeneratedRect (85, 15, 93, 89);
		m_enemyPreviewRects[4] = GeneratedRect (15, 55, 93, 89);
		m_enemyPreviewRects[5] = GeneratedRect (50, 55, 93, 89);
		m_enemyPreviewRects[6] = GeneratedRect (85, 55, 93, 89);
		m_enemyPreviewRects[7] = GeneratedRect (15, 95, 93, 89);
		m_enemyPreviewRects[8] = GeneratedRect (50, 95, 93, 89);
		m_enemyPreviewRects[9] = GeneratedRect (85, 95, 93, 89);

		// Entries 11 to 14 are the four equip slots in a 2 by 2 grid, entry 10 is the Yes button,
		// and entry 15 is the glow drawn over the first grid cell.
		m_enemyPreviewRects[10] = GeneratedRect (10, 150, 94, 100);
		m_enemyPreviewRects[11] = GeneratedRect (45, 135, 100, 100);
		m_enemyPreviewRects[12] = GeneratedRect (80, 135, 100, 100);
		m_enemyPreviewRects[13] = GeneratedRect (45, 165, 100, 100);
		m_enemyPreviewRects[14] = GeneratedRect (80, 165, 100, 100);
		m_enemyPreviewRects[15] = GeneratedRect (9.5f, 9.5f, 136, 136);

		// Enemy Bg Rects
		m_enemyBgRects[0] = GeneratedRect (10, 10, 136, 136);
		m_enemyBgRects[1] = GeneratedRect (45, 10, 136, 136);
		m_enemyBgRects[2] = GeneratedRect (80, 10, 136, 136);
		m_enemyBgRects[3] = GeneratedRect (10, 50, 136, 136);
		m_enemyBgRects[4] = GeneratedRect (45, 50, 136, 136);
		m_enemyBgRects[5] = GeneratedRect (80, 50, 136, 136);
		m_enemyBgRects[6] = GeneratedRect (10, 90, 136, 136);
		m_enemyBgRects[7] = GeneratedRect (45, 90, 136, 136);
		m_enemyBgRects[8] = GeneratedRect (80, 90, 136, 136);
		
		// Choose Bullet Rects
		m_bulletsPopupRects[0] = GeneratedRect (0, 50, 480, 350);
		m_bulletsPopupRects[1] = GeneratedRect (0, 0, 480, 350);
		m_bulletsPopupRects[2] = GeneratedRect (103, 1, 53, 54);
		
		float wid = 64;
		float hig = 65; 
		// The eleven bullet buttons sit in rows of four (three in the last row), 25 steps apart
		// across and about 20 to 22 steps apart down; ShowBullets indexes them in this order.
		m_bulletBtns[0] = GeneratedRect (10, 3, wid, hig);
		m_bulletBtns[1] = GeneratedRect (35, 3, wid, hig);
		m_bulletBtns[2] = GeneratedRect (60, 3, wid, hig);
		m_bulletBtns[3] = GeneratedRect (85, 3, wid, hig);
		m_bulletBtns[4] = GeneratedRect (10, 25, wid, hig);
		m_bulletBtns[5] = GeneratedRect (35, 25, wid, hig);
		m_bulletBtns[6] = GeneratedRect (60, 25, wid, hig);
		m_bulletBtns[7] = GeneratedRect (85, 25, wid, hig);
		m_bulletBtns[8] = GeneratedRect (10, 45, wid, hig);
		m_bulletBtns[9] = GeneratedRect (35, 45, wid, hig);
		m_bulletBtns[10] = GeneratedRect (60, 45, wid, hig);
		
		float qtyWid = 64;
		float qtyHig = 25;
		
		// Quantity labels are offset 13 steps right and 10 down from the matching bullet button;
		// only entries 4 to 7 are drawn, and entries 9 and 10 stay empty.
		m_bulletsQtyRects[0] = GeneratedRect (23, 13, qtyWid, qtyHig);
		m_bulletsQtyRects[1] = GeneratedRect (48, 13, qtyWid, qtyHig);
		m_bulletsQtyRects[2] = GeneratedRect (73, 13, qtyWid, qtyHig);
		m_bulletsQtyRects[3] = GeneratedRect (98, 13, qtyWid, qtyHig);
		m_bulletsQtyRects[4] = GeneratedRect (23, 35, qtyWid, qtyHig);
		m_bulletsQtyRects[5] = GeneratedRect (48, 35, qtyWid, qtyHig);
		m_bulletsQtyRects[6] = GeneratedRect (73, 35, qtyWid, qtyHig);
		m_bulletsQtyRects[7] = GeneratedRect (98, 35, qtyWid, qtyHig);
		m_bulletsQtyRects[8] = GeneratedRect (23, 55, qtyWid, qtyHig);
		
		float x = 40;
		float y = 75;

		// Count Down Rect
		m_rectCountDown[0] = GeneratedRect(x, y, 129, 183);
		m_rectCountDown[1] = GeneratedRect(x, y, 141, 199);
		m_rectCountDown[2] = GeneratedRect(x, y, 176, 193);
		m_rectCountDown[3] = GeneratedRect(x, y, 128, 128);
	}

	private void Start () {
		// Must come before any ShowBullets or EquipBullet call, since those use the button scripts
		// fetched here.
		InitElementalPrefabs();
		// Both holders are looked up by their instantiated names, so they must already be in the
		// scene when Start runs, or GetComponent is called on null and throws.
		m_inGameBGM = GameObject.Find("InGameBGHolder(Clone)").GetComponent(typeof(InGameBGMScript)) as InGameBGMScript;
		m_sounds = GameObject.Find("SoundHolder(Clone)").GetComponent(typeof(SoundsScript)) as SoundsScript;

		// Options Setup
		m_settings = GetComponent(typeof(GuiOptionsScript)) as GuiOptionsScript;
		m_settings = m_settings ?? gameObject.AddComponent(typeof(GuiOptionsScript)) as GuiOptionsScript;
		m_settings.enabled = false;

		// Shop Setup
		m_shop = GetComponent(typeof(GuiShopScript)) as GuiShopScript;
		m_shop = m_shop ?? gameObject.AddComponent(typeof(GuiShopScript)) as GuiShopScript;
		m_shop.enabled = false;

        //Initialize styles
		SetTextStyleValues();
		SetHudButtonStyleValues();
		
		// This reset has to follow SetHudButtonStyleValues, which replaces the array with one
		// whose entries are all true; reversing the order would open every enemy card at once.
		// Entry 0 stays true.
		enemyPreviewPopupArray[1] = false;
		enemyPreviewPopupArray[2] = false;
		enemyPreviewPopupArray[3] = false;
		enemyPreviewPopupArray[4] = false;
		enemyPreviewPopupArray[5] = false;
		enemyPreviewPopupArray[6] = false;
		enemyPreviewPopupArray[7] = false;
		enemyPreviewPopupArray[8] = false;
		enemyPreviewPopupArray[9] = false;
		enemyPreviewPopupArray[10] = false;
		enemyPreviewPopupArray[11] = false;
		enemyPreviewPopupArray[12] = false;	
	}

	/// <summary>
	/// Elemental's cooldown initialization.
	/// </summary>
	private void InitElementalPrefabs() {
		// Cool down effects
		m_fireHolder = Instantiate(Resources.Load("Prefabs/CooldownEffects/" + "FireCoolDownPrefab")) as GameObject;
		m_freezeHolder = Instantiate(Resources.Load("Prefabs/CooldownEffects/" + "FreezeCoolDownPrefab")) as GameObject;
		m_lightningHolder = Instantiate(Resources.Load("Prefabs/CooldownEffects/" + "LightningCoolDownPrefab")) as GameObject;
		m_groundHolder = Instantiate(Resources.Load("Prefabs/CooldownEffects/" + "MudCoolDownPrefab")) as GameObject;
		m_ultiHolder = Instantiate(Resources.Load("Prefabs/CooldownEffects/" + "UltimateStoneCoolDownPrefab")) as GameObject;
		
		// The fields are null on the first call, so each ?? falls through to GetComponent on the
		// new instance; a prefab without the script would leave null and throw on the next line.
		m_fireScript = m_fireScript ?? m_fireHolder.GetComponent(typeof(FireButtonScript)) as FireButtonScript;
		m_fireScript.enabled = false;
		m_freezeScript = m_freezeScript ?? m_freezeHolder.GetComponent(typeof(FreezeButtonScript)) as FreezeButtonScript;
		m_freezeScript.enabled = false;
		m_lightningScript = m_lightningScript ?? m_lightningHolder.GetComponent(typeof(LightningButtonScript)) as LightningButtonScript;
		m_lightningScript.enabled = false;
		m_mudSript = m_mudSript ?? m_groundHolder.GetComponent(typeof(MudButtonScript)) as MudButtonScript;
		m_mudSript.enabled = false;
		m_ultiScript = m_ultiScript ?? m_ultiHolder.GetComponent(typeof(UltimateStoneButonScript)) as UltimateStoneButonScript;	
		m_ultiScript.enabled = false;

	}

	// Shows the pause menu popup
	public void ShowPauseMenu() {
		// Runs on every frame the pause menu draws, not only when it opens; Unpause is what
		// resumes the music.
		m_inGameBGM.MusicOff();

		// Controls are disabled while another popup sits on top.
		GUI.enabled = !m_isShowPopup;

		GUI.DrawTexture(m_pauseRects[0], UIConstants.PAUSE_BG);

		// Resume: closes the menu, restores time and state through Unpause, then plays the click.
		if(GUI.Button(m_pauseRects[1], string.Empty, m_btnPauseMenuStyle[0])) {	
			m_isPausePopup = false;
			m_isShowPopup = false;
			Unpause();
			m_sounds.PlayButtonClick();
		}

		// Main Menu swaps this menu for the confirmation popup without unpausing, so the game
		// stays paused behind it.
		if(GUI.Button(m_pauseRects[2], string.Empty, m_btnPauseMenuStyle[1])){
			m_isQMainMenuPopup = true;
			m_isPausePopup = false;
			m_sounds.PlayButtonClick();
		}

		// Options hides this menu and enables the options component, telling it through fromInGame
		// where it was opened from.
		if(GUI.Button(m_pauseRects[3], string.Empty, m_btnPauseMenuStyle[2])) {
			m_isPausePopup = false;
			m_sounds.PlayButtonClick();
			m_settings.enabled = true;
			m_settings.fromInGame=true;
		}
	}
	
	// Shows the equipped bullet
	public void ShowEquipped() {

		// The repair button is usable only when at least one repair tool is left; GUI.enabled is
		// set back to true after its label is drawn.
		if  (m_coreScript.qtyRepairTool > 0) {
			GUI.enabled = true;
		} else {
			GUI.enabled = false;
		}
		
		// The clickable frame is drawn first and the icon drawn on top of it at the same rect; the
		// icon's own click result is ignored.
		if(GUI.Button(m_equippedRects[0], string.Empty, m_btnSelect[1])) {
			m_isEquipped = false;

            m_coreScript.RepairFence();
		}
		GUI.Button(m_equippedRects[0],string.Empty, m_repair);
		GUI.Label(m_equippedRects[1],string.Empty + m_coreScript.qtyRepairTool, m_fontMidLeftBlck20);
		GUI.enabled = true;

		// The four bullet slots appear only while a wave is running and has not reached END_WAVE.
		if(m_coreScript.waveState != Constants.END_WAVE && m_coreScript.state == Constants.STATE_RUNNING) {
			if(GUI.Button(m_equippedRects[2], string.Empty, m_btnSelect[1])) {
				// Clicking a slot equips whatever bullet type that slot holds, and closes the
				// inventory popup.
				EquipBullet(m_slot[1]);
				m_isInventoryPopup= false;
			}
			
			// isInfinite is true for normal shots as well, so this shows the icon and a count for
			// normal and stocked types, and for elemental and ultimate types only the infinite
			// marker in the count position. LabelQuantity returns "0" for normal shots.
			if(!isInfinite(m_slot[1]) || m_slot[1] == UIConstants.POWER_NORMAL) {
				GUI.Button(m_equippedRects[2], string.Empty, m_bulletStyle[m_slot[1]] );
				GUI.Label(m_equippedRects[6], string.Empty + LabelQuantity(m_slot[1]), m_fontMidLeftBlck20);
			}
			
			else {
				GUI.Label(m_equippedRects[6], UIConstants.IC_INFINITE);
				
			}
			
			if(GUI.Button(m_equippedRects[3], string.Empty, m_btnSelect[1])) {
				EquipBullet(m_slot[2]);
				m_isInventoryPopup= false;
			}
			
			if(!isInfinite(m_slot[2]) || m_slot[2] == UIConstants.POWER_NORMAL) {
				GUI.Button(m_equippedRects[3], string.Empty, m_bulletStyle[m_slot[2]] );
				GUI.Label(m_equippedRects[7], string.Empty + LabelQuantity(m_slot[2]), m_fontMidLeftBlck20);
			}
			
			else {
				GUI.Label(m_equippedRects[7], UIConstants.IC_INFINITE);
				
			}
			
			if(GUI.Button(m_equippedRects[4], string.Empty, m_btnSelect[1])) {
				EquipBullet(m_slot[3]);
				m_isInventoryPopup= false;
			}
			
			if(!isInfinite(m_slot[3]) || m_slot[3] == UIConstants.POWER_NORMAL ) {
				GUI.Button(m_equippedRects[4], string.Empty, m_bulletStyle[m_slot[3]] );
				GUI.Label(m_equippedRects[8], string.Empty + LabelQuantity(m_slot[3]), m_fontMidLeftBlck20);
			}
			
			else {
				GUI.Label(m_equippedRects[8], UIConstants.IC_INFINITE);
				
			}
			
			if(GUI.Button(m_equippedRects[5], string.Empty, m_btnSelect[1])) {
				EquipBullet(m_slot[4]);
				m_isInventoryPopup= false;
			}
			
			if(!isInfinite(m_slot[4]) || m_slot[4] == UIConstants.POWER_NORMAL) {
				GUI.Button(m_equippedRects[5], string.Empty, m_bulletStyle[m_slot[4]] );
				GUI.Label(m_equippedRects[9], string.Empty + LabelQuantity(m_slot[4]), m_fontMidLeftBlck20);
			}
			
			else {
				GUI.Label(m_equippedRects[9], UIConstants.IC_INFINITE);
				
			}
		}
	}

	// Shows the Main Menu Confirmation Popup
	public void MainMenuConfirmation() {
		// Controls are disabled while another popup sits on top; opening this popup also hides the
		// results screen.
		GUI.enabled = !m_isShowPopup;
		m_isShowResultsPopup = false;

		GUI.BeginGroup(m_quitRects[0]);
		GUI.DrawTexture(m_quitRects[1], UIConstants.BG_COMMON_POPUP);
		GUI.Label(m_quitRects[2], UIConstants.MAINMENU_CONFIRMATION + "?", m_textIn20Style);

		if(GUI.Button(m_quitRects[4],string.Empty, m_btnYesStyle)){
            // Yes leaves the level for the main menu scene, then plays the click sound.
            Application.LoadLevel("MainMenuScene");
			m_sounds.PlayButtonClick();
		}

		// Cancel closes this popup and the pause menu and resumes through Unpause.
		if(GUI.Button(m_quitRects[5],string.Empty, m_btnCancelStyle)){
				m_sounds.PlayButtonClick();
				m_isShowPopup = false;
				m_isQMainMenuPopup = false;
				m_isPausePopup = false;
				Unpause();

		}
		
		GUI.EndGroup();
	}

	// Shows next wave is ready Popup
	public void NextWavePopup() {
		// The two identical labels below are offset by one step and drawn in black then yellow to
		// make outlined text.
		GUI.BeginGroup(m_resultRects[3],string.Empty);
		GUI.DrawTexture(m_resultRects[4], UIConstants.BG_COMMON_POPUP);
		GUI.Label(m_resultRects[0],"Are you ready for the next level?",m_textOutline30Style);
		GUI.Label(m_resultRects[5],"Are you ready for the next level?",m_textIn30Style);
		
		if(GUI.Button(m_resultRects[2],string.Empty, m_btnOkStyle)){
			m_sounds.PlayButtonClick();
			// For a bonus wave the timer starts and waveCount is decremented, so together with the
			// increment below the count stays the same; for example 3 becomes 2 then 3 again,
			// while a normal wave goes from 3 to 4.
			if(m_coreScript.waveType==Constants.BONUS){
				m_bonusTimer.StartTime();
				m_coreScript.waveCount--;
			} else {
				m_bonusTimer.isTimesUp = false;
			}
            m_coreScript.waveState = Constants.START_WAVE; 
			m_coreScript.waveCount++;
			// m_enableGui is true only on the frame OK is clicked, false on every frame it is not.
			m_enableGui = true;
		} else {
			m_enableGui = false;
		}
		GUI.EndGroup();	
	}

	// Shows Result Screen Popup
	public void ShowResultScreen() {

		// The connection is checked and ads are shown on every frame the screen draws, as long as
		// isFull is false.
		NetworkConnection.CheckConnection();
		if (!m_coreScript.isFull && NetworkConnection.isConnected)
		{
	        EvtarelExt.Ads.DisplayAds();
            EvtarelExt.Ads.ChangeAdsPos(48);
		}

		// Paused, all controls are disabled; otherwise they are disabled only while the enemy
		// preview is open.
		if(m_coreScript.state == Constants.STATE_PAUSED) {
			GUI.enabled = false;
		}
		
		else {
			GUI.enabled= !m_isEnemyPrevPopup;
		}
		
		// Marks that a results screen has been shown, which changes what the enemy preview's Yes
		// button does.
		playCount = 1;

		string message = string.Empty;
		int waveCount = 0;

        // Displayed level is waveCount + 1 for counts of 0 or more and 0 otherwise; for example
        // waveCount 4 shows Level 5.
        if(m_coreScript.waveCount >= 0){
            waveCount = m_coreScript.waveCount + 1;
        }

		if (m_coreScript.waveType != Constants.BONUS) {
			switch (m_coreScript.chapter) { 	
			case Constants.CHAPTER1:
				message = UIConstants.CHAPTER + " I";
                break;
			// A waveCount of -1 in chapters 2 to 4 displays the previous chapter at level 10; for
			// example chapter 3 with -1 shows "Chapter II" and "Level: 10", while chapter 3 with 4
			// shows "Chapter III" and "Level: 5".
			case Constants.CHAPTER2:			//	Retry condition: waveCount is -1 at the end of the previous chapter
				if(m_coreScript.waveCount == -1) {	
					message = UIConstants.CHAPTER + " I";	
					waveCount = 10;
				} else {	
                    message = UIConstants.CHAPTER + " II";
				} 
				break;
			case Constants.CHAPTER3:
				if(m_coreScript.waveCount == -1) {	
					message = UIConstants.CHAPTER + " II";	
					waveCount = 10;
				} else {
					message = UIConstants.CHAPTER + " III"; 
				}
				break;
			case Constants.CHAPTER4:
				if(m_coreScript.waveCount == -1) {	
					message = UIConstants.CHAPTER + " III";	
					waveCount = 10;
				} else {
					message = UIConstants.CHAPTER + " IV"; 
				}
				break;	
			}
		} else {
            message = "Bonus Wave";
		}	
			
		// Labels and buttons from here on are positioned relative to the results frame.
		GUI.BeginGroup(m_resultRects[3],string.Empty);
		GUI.DrawTexture(m_resultRects[4], UIConstants.BG_COMMON_POPUP);		
		GUI.DrawTexture(m_resultPopupRects[8],UIConstants.IC_CHECK);
		
		GUI.Label(m_resultPopupRects[7],message,m_textMidLeft20);
		GUI.Label(m_resultPopupRects[0], UIConstants.LEVEL + ": " + waveCount ,m_textMidLeft20);
		GUI.Label(m_resultPopupRects[1], UIConstants.SCORE + ":  " + PlayerStatsScript.SCORE ,m_textMidLeft20);
		GUI.Label(m_resultPopupRects[2], UIConstants.COMBO + ":  " + PlayerStatsScript.COMBO ,m_textMidLeft20);
		GUI.Label(m_resultPopupRects[3], UIConstants.COINS + ":  " + PlayerStatsScript.TMPCOINS ,m_textMidLeft20);
		
		// Shop button: enables the shop component with fromInGame set.
		if(GUI.Button(m_resultPopupRects[4],string.Empty,m_resultBtnStyle[2])){
			m_sounds.PlayButtonClick();
			m_shop.fromInGame = true;
			m_shop.enabled = true;
		}
		
		// Enemy preview button: swaps the results screen for the enemy preview.
		if(GUI.Button(m_resultPopupRects[5],string.Empty,m_resultBtnStyle[1])){
			m_sounds.PlayButtonClick();
			m_isEnemyPrevPopup = true;
			m_isShowResultsPopup = false;               
		}
		
		// Continue button: hides ads if they were shown, closes the popup, advances the wave the
		// same way as NextWavePopup and clears the coins earned this wave.
		if(GUI.Button(m_resultPopupRects[6],string.Empty,m_resultBtnStyle[0])){
			m_sounds.PlayButtonClick();
			
			NetworkConnection.CheckConnection();
			if (!m_coreScript.isFull && NetworkConnection.isConnected)
			{
	            EvtarelExt.Ads.UndisplayAds();
			}

			m_isShowPopup = false;
			m_isShowResultsPopup = false;
			
			if(m_coreScript.waveType == Constants.BONUS) {
				m_bonusTimer.StartTime();
				m_coreScript.waveCount--;
			} else {
				m_bonusTimer.isTimesUp = false;
			}
			m_coreScript.waveState = Constants.START_WAVE; 
			m_coreScript.waveCount++;
			PlayerStatsScript.TMPCOINS = 0;
			
			m_enableGui = true;
		} else {
			m_enableGui = false;
		}
		
		GUI.EndGroup();
	}

	// Shows Classic Chicken Popup
	public void ShowClassic() {
		// While this card draws it keeps m_isShowPopup and m_isEnemyPrevPopup set and the bullet
		// chooser closed on every frame.
		m_isShowPopup = true;
		m_isEnemyPrevPopup = true;
		m_isBulletPopup = false;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[0]);
		GUI.Box(m_enemyPopupRect[4], "Classic Roasted Chicken", m_robinFilled20Style);
		
		// Closing clears only this card's flags and m_isShowPopup; the enemy preview underneath
		// stays open.
		if(GUI.Button(m_enemyPopupRect[2],string.Empty,m_btnStyle[2])) {
			m_isShowPopup = false;
			m_isClassicPopup = false;
			enemyPreviewPopupArray[1] = false;
			m_sounds.PlayButtonClick();
		}
		GUI.EndGroup();
	}

	// Shows Flaming Roasted Chicken Popup
	public void ShowFlamingChicken() {
		// Same pattern as ShowClassic for enemy type 1: the card picture is POP_CHIX[1] and the
		// flag is enemyPreviewPopupArray[2]; the remaining card methods follow it with types 2 to
		// 11.
		m_isBulletPopup = false;
		m_isClassicPopup = false;
		m_isEnemyPrevPopup = true;
		m_isShowPopup = true;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[1]);
		GUI.Box(m_enemyPopupRect[4], "Flaming Roasted Chicken", m_robinFilled20Style);
		
		// The close button clears this card's entry and m_isShowPopup; the next frame then stops
		// drawing the card.
		if(GUI.Button(m_enemyPopupRect[2],string.Empty, m_btnStyle[2])) {
			enemyPreviewPopupArray[2] = false;
			m_isShowPopup = false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.EndGroup();
	}

	// Shows ColdCut Roasted Chicken Popup
	public void ShowColdCut() {
		m_isBulletPopup = false;
		m_isClassicPopup = false;
		m_isEnemyPrevPopup = true;
		m_isShowPopup = true;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[2]);
		GUI.Box(m_enemyPopupRect[4],"ColdCut Roasted Chicken", m_robinFilled20Style);
		
		if(GUI.Button(m_enemyPopupRect[2],string.Empty, m_btnStyle[2])) {
			enemyPreviewPopupArray[3] = false;
			m_isShowPopup = false; 
			m_sounds.PlayButtonClick();
		}
		
		GUI.EndGroup();
	}

	// Shows Zappy Roasted Chciken Popup
	public void ShowZappy() {
		m_isBulletPopup = false;
		m_isClassicPopup = false;
		m_isEnemyPrevPopup = true;
		m_isShowPopup = true;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[3]);
		GUI.Box(m_enemyPopupRect[4], "Zappy Roasted Chicken", m_robinFilled20Style);
		
		if(GUI.Button(m_enemyPopupRect[2],string.Empty, m_btnStyle[2])) {
			enemyPreviewPopupArray[4] = false;
			m_isShowPopup = false;         
			m_sounds.PlayButtonClick();
		}
		
		GUI.EndGroup();
	}

	// Shows Hard Roasted Chicken Popup
	public void ShowHardRoasted() {
		m_isBulletPopup = false;
		m_isClassicPopup = false;
		m_isEnemyPrevPopup = true;
		m_isShowPopup = true;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[4]);
		GUI.Box(m_enemyPopupRect[4],"Hard Roasted Chicken", m_robinFilled20Style);
		
		if(GUI.Button(m_enemyPopupRect[2],string.Empty, m_btnStyle[2])) {
			enemyPreviewPopupArray[5] = false;
			m_isShowPopup = false;             
			m_sounds.PlayButtonClick();
		}
		GUI.EndGroup();
	}

	//	Shows Mummy Chicken Popup
	public void ShowMummy() {
		m_isBulletPopup = false;
		m_isClassicPopup = false;
		m_isEnemyPrevPopup = true;
		m_isShowPopup = true;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[5]);
		GUI.Box(m_enemyPopupRect[4],"Mummy Roasted Chicken", m_robinFilled20Style);
		
		if(GUI.Button(m_enemyPopupRect[2],string.Empty, m_btnStyle[2])) {
			enemyPreviewPopupArray[6] = false;
			m_isShowPopup = false;             
			m_sounds.PlayButtonClick();
		}
		GUI.EndGroup();
	}

	// Shows Zombie Chicken Popup	
	public void ShowZombie() {
		m_isBulletPopup = false;
		m_isClassicPopup = false;
		m_isEnemyPrevPopup = true;
		m_isShowPopup = true;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[6]);
		GUI.Box(m_enemyPopupRect[4], "Zombie Roasted Chicken", m_robinFilled20Style);
		
		if(GUI.Button(m_enemyPopupRect[2],string.Empty, m_btnStyle[2])) {
			enemyPreviewPopupArray[7] = false;
			m_isShowPopup = false;             
			m_sounds.PlayButtonClick();
		}
		GUI.EndGroup();
	}

	// Shows Boxer Chicken Popup
	public void ShowBoxer() {
		m_isBulletPopup = false;
		m_isClassicPopup = false;
		m_isEnemyPrevPopup = true;
		m_isShowPopup = true;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[7]);
		GUI.Box(m_enemyPopupRect[4], "Boxer Roasted Chicken", m_robinFilled20Style);
		
		if(GUI.Button(m_enemyPopupRect[2],string.Empty, m_btnStyle[2])) {
            enemyPreviewPopupArray[8] = false;
			m_isShowPopup = false;             
			m_sounds.PlayButtonClick();
		}
		GUI.EndGroup();
	}

	// Shows Mad Chicken Popup
	public void ShowMad() {
		m_isBulletPopup = false;
		m_isClassicPopup = false;
		m_isEnemyPrevPopup = true;
		m_isShowPopup = true;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[8]);
		GUI.Box(m_enemyPopupRect[4], "Mad Roasted Chicken", m_robinFilled20Style);
		
		if(GUI.Button(m_enemyPopupRect[2],string.Empty, m_btnStyle[2])) {
			enemyPreviewPopupArray[9] = false;
			m_isShowPopup = false;             
			m_sounds.PlayButtonClick();
		}
		GUI.EndGroup();
	}

	// Shows Psycho Chicken popup
	public void ShowPsycho() {
		m_isBulletPopup = false;
		m_isClassicPopup = false;
		m_isEnemyPrevPopup = true;
		m_isShowPopup = true;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[9]);
		GUI.Box(m_enemyPopupRect[4], "Psycho Roasted Chicken", m_robinFilled20Style);
		
		if(GUI.Button(m_enemyPopupRect[2],string.Empty, m_btnStyle[2])) {
			enemyPreviewPopupArray[10] = false;
			m_isShowPopup = false;             
			m_sounds.PlayButtonClick();
		}
		GUI.EndGroup();
	}

	// Shows Giant Mad Popup
	public void ShowGiantMad() {
		m_isBulletPopup = false;
		m_isClassicPopup = false;
		m_isEnemyPrevPopup = true;
		m_isShowPopup = true;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[10]);
		GUI.Box(m_enemyPopupRect[4], "Giant Mad Roasted Chicken", m_robinFilled20Style);
		
		if(GUI.Button(m_enemyPopupRect[2],string.Empty, m_btnStyle[2])) {
			enemyPreviewPopupArray[11] = false;
			m_isShowPopup = false;             
			m_sounds.PlayButtonClick();
		}
		GUI.EndGroup();
	}

	// Shows Giant Fearless Popup
	public void ShowGiantFearless() {
		m_isBulletPopup = false;
		m_isClassicPopup = false;
		m_isEnemyPrevPopup = true;
		m_isShowPopup = true;
		GUI.BeginGroup(m_enemyPopupRect[0],string.Empty);
		GUI.DrawTexture(m_enemyPopupRect[1], UIConstants.POP_CHIX[11]);
		GUI.Box(m_enemyPopupRect[4],"Giant Fearless Roasted Chicken", m_robinFilled20Style);
		
		if(GUI.Button(m_enemyPopupRect[2],string.Empty, m_btnStyle[2])) {
			enemyPreviewPopupArray[12] = false;
			m_isShowPopup = false;             
			m_sounds.PlayButtonClick();
		}
		GUI.EndGroup();
	}

	// Shows enemy Preview.
	public void ShowEnemyPreview() {

		// Controls on the preview are disabled while a card or the bullet chooser is open; opening
		// the preview also closes the inventory and pause popups.
		GUI.enabled = !m_isShowPopup;
		m_isInventoryPopup = false;
		m_isPausePopup = false;
		m_enemyType = m_coreScript.enemyPreview;

		GUI.DrawTexture(m_enemyPreviewRects[0], UIConstants.BG_ENEMY_PREVIEW);
		
		// For each grid cell, enemy type t opens card t + 1 and uses picture style t + 1; for
		// example m_enemyType[3] = 4 opens enemyPreviewPopupArray[5] and draws m_enemyChix[5].
		// Cells holding a negative type are skipped.
		if(m_enemyType[2] > -1) {
			if(GUI.Button(m_enemyBgRects[1],string.Empty,m_chickenBtn)){
				enemyPreviewPopupArray[m_enemyType[2] + 1] = true;
				m_isEnemyPrevPopup = true;
				m_isShowPopup = true;
				m_isShowResultsPopup = false; 
				m_sounds.PlayButtonClick();
			}
			GUI.Box(m_enemyPreviewRects[2], string.Empty,m_enemyChix[m_enemyType[2]+1]);

		}
		
		if(m_enemyType[3] > -1) {
			if(GUI.Button(m_enemyBgRects[2],string.Empty,m_chickenBtn)){
				enemyPreviewPopupArray[m_enemyType[3] + 1] = true;				
				m_isShowPopup = true;
				m_sounds.PlayButtonClick();
			}
			GUI.Box(m_enemyPreviewRects[3], string.Empty,m_enemyChix[m_enemyType[3]+1]);
			
		}
		
		if(m_enemyType[4] > -1) {
			if(GUI.Button(m_enemyBgRects[3],string.Empty,m_chickenBtn)){
				enemyPreviewPopupArray[m_enemyType[4] + 1] = true;				
				m_isShowPopup = true;
				m_sounds.PlayButtonClick();
			}
			GUI.Box(m_enemyPreviewRects[4], string.Empty,m_enemyChix[m_enemyType[4]+1]);
			
		}
		
		if(m_enemyType[5] > -1) {
			if(GUI.Button(m_enemyBgRects[4],string.Empty,m_chickenBtn)){
				enemyPreviewPopupArray[m_enemyType[5] + 1] = true;				
				m_isShowPopup = true;
				m_sounds.PlayButtonClick();
			}
			GUI.Box(m_enemyPreviewRects[5], string.Empty,m_enemyChix[m_enemyType[5]+1]);
			
		}
		
		if(m_enemyType[6] > -1) {
			if(GUI.Button(m_enemyBgRects[5],string.Empty,m_chickenBtn)){
				enemyPreviewPopupArray[m_enemyType[6] + 1] = true;				
				m_isShowPopup = true;
				m_sounds.PlayButtonClick();
			}
            GUI.Box(m_enemyPreviewRects[6], string.Empty, m_enemyChix[m_enemyType[6] + 1]);
		}
		
		if(m_enemyType[7] > -1) {
			if(GUI.Button(m_enemyBgRects[6],string.Empty,m_chickenBtn)){
				enemyPreviewPopupArray[m_enemyType[7] + 1] = true;
				m_isZombiePopup = true;				
				m_isShowPopup = true;
				m_sounds.PlayButtonClick();
			}
            GUI.Box(m_enemyPreviewRects[7], string.Empty, m_enemyChix[m_enemyType[7] + 1]);
			
		}
		
		if(m_enemyType[8] > -1) {
			if(GUI.Button(m_enemyBgRects[7],string.Empty,m_chickenBtn)){
				enemyPreviewPopupArray[m_enemyType[8] + 1] = true;				
				m_isShowPopup = true;
				m_sounds.PlayButtonClick();
			}
            GUI.Box(m_enemyPreviewRects[8], string.Empty, m_enemyChix[m_enemyType[8] + 1]);
			
		}
		
		if(m_enemyType[9] > -1) {
			if(GUI.Button(m_enemyBgRects[8],string.Empty,m_chickenBtn)){
				enemyPreviewPopupArray[m_enemyType[9] + 1] = true;				
				m_isShowPopup = true;
				m_sounds.PlayButtonClick();
			}
            GUI.Box(m_enemyPreviewRects[9],string.Empty, m_enemyChix[m_enemyType[9] + 1]);
		}
		
		// The first branch runs once ShowResultScreen has set playCount, and only closes the
		// preview. Before that, Yes also resets the game through GameNotStart, starts the
		// countdown from pauseTime 4 and restores normal time.
		if(playCount == 1) {
			if(GUI.Button(m_enemyPreviewRects[10],string.Empty,m_btnYesStyle)){
				m_isShowPopup = false;
				m_isEnemyPrevPopup = false;
				m_isShowResultsPopup = false;
				m_enableGui = true;
				m_sounds.PlayButtonClick();
			}
		} else {
			if(GUI.Button(m_enemyPreviewRects[10],string.Empty,m_btnYesStyle)){
				m_isShowPopup = false;
				m_isEnemyPrevPopup = false;
				m_isShowResultsPopup = false;
				m_enableGui	= true;
				m_sounds.PlayButtonClick();
				m_coreScript.GameNotStart();
				showCountdown = true;
				Time.timeScale = 1;
				m_coreScript.pauseTime = 4; 
			}
		
		}

        // Slot 1 is always selectable; clicking a slot records its current bullet and which slot
        // it is, then opens the bullet chooser.
        if (GUI.Button(m_enemyPreviewRects[11], string.Empty, m_btnSelect[1])) {
			m_power = m_slot[1];
			m_slotCheck = 1;
			m_isBulletPopup = true;
			m_isEnemyPrevPopup = true;
			m_isShowResultsPopup = false;
            m_sounds.PlayButtonClick();
		}
		GUI.Button(m_enemyPreviewRects[11], string.Empty, m_bulletStyle[m_slot[1]]);
		
		// Slot 2 follows the core's unlock check; slots 3 and 4 need at least 1 and 2 slot
		// upgrades, via UnlockSlot3 and UnlockSlot4.
		GUI.enabled = m_coreScript.UnlockSlot2();
		
		if(GUI.Button(m_enemyPreviewRects[12], string.Empty, m_btnSelect[1])) {
			m_isShowPopup = true;
			m_power = m_slot[2];
			m_slotCheck = 2;
			m_isBulletPopup = true;
			m_isShowResultsPopup = false;
            m_sounds.PlayButtonClick();
		}
		GUI.Button(m_enemyPreviewRects[12], string.Empty, m_bulletStyle[m_slot[2]]);
		
		UnlockSlot3(m_coreScript.qtybulletSlot);
		
		if(GUI.Button(m_enemyPreviewRects[13], string.Empty, m_btnSelect[1])) {
			m_isShowPopup = true;
			m_power = m_slot[3];
			m_slotCheck = 3;
			m_isBulletPopup = true;
			m_isEnemyPrevPopup = true;
			m_isShowResultsPopup = false;
            m_sounds.PlayButtonClick();
		}
		GUI.Button(m_enemyPreviewRects[13], string.Empty, m_bulletStyle[m_slot[3]]);
		
		UnlockSlot4(m_coreScript.qtybulletSlot);
		
		if(GUI.Button(m_enemyPreviewRects[14], string.Empty, m_btnSelect[1])) {
			m_isShowPopup = true;
			m_power = m_slot[4];
			m_slotCheck = 4;
			m_isBulletPopup = true;
			m_isEnemyPrevPopup = true;
			m_isShowResultsPopup = false;
            m_sounds.PlayButtonClick();
		}
		GUI.Button(m_enemyPreviewRects[14], string.Empty, m_bulletStyle[m_slot[4]]);

		// Writes the most recent choice back into the slot being edited, so a bullet picked in
		// ShowBullets appears here on the next frame.
		SlotChecker();
		// The slot unlock checks changed GUI.enabled, so it is restored before drawing the first
		// grid cell, which is drawn last for that reason.
		GUI.enabled = !m_isShowPopup;
		
		if(m_enemyType[1] > -1) {
			if(GUI.Button(m_enemyBgRects[0],string.Empty,m_chickenBtn)){
				enemyPreviewPopupArray[m_enemyType[1] + 1] = true;
				m_isEnemyPrevPopup = true;
				m_isShowPopup = true;
				m_isShowResultsPopup = false;
				m_sounds.PlayButtonClick();
			}
			
			GUI.Box(m_enemyPreviewRects[1],string.Empty, m_enemyChix[m_enemyType[1]+1]);
			
			// For a new enemy the glow's alpha follows sin(Time.time * 5), one cycle about every
			// 1.26 seconds; it stops as soon as DisableBlinking sees a card or the chooser open.
			if(m_coreScript.isNewEnemy == 1 && m_isBlinking) {
				title_blink.a = Mathf.Sin(Time.time*5);
				GUI.color = title_blink;
				GUI.DrawTexture(m_enemyPreviewRects[15], UIConstants.BG_GLOWING_CHICKEN);
			}
			DisableBlinking();	
		}
	}

	// Disable enemy preview blinking.
	private void DisableBlinking(){
		// Blinking stays off while any card entry, any per-enemy flag or the bullet chooser is
		// set. SetHudButtonStyleValues sets the per-enemy flags true; ShowBullets is what clears
		// them all, while the card methods clear only m_isClassicPopup.
		if(enemyPreviewPopupArray[12] || enemyPreviewPopupArray[11]|| enemyPreviewPopupArray[10]
			|| enemyPreviewPopupArray[9]|| enemyPreviewPopupArray[8]|| enemyPreviewPopupArray[7]
			|| enemyPreviewPopupArray[6]|| enemyPreviewPopupArray[5]|| enemyPreviewPopupArray[1]
			|| enemyPreviewPopupArray[4]|| enemyPreviewPopupArray[3]|| enemyPreviewPopupArray[2]
			|| m_isFlamingPopup|| m_isClassicPopup || m_isColdCutPopup || m_isZappyPopup
			|| m_isHardRoastedPopup || m_isMummyPopup || m_isZombiePopup || m_isBoxerPopup
			|| m_isMadPopup || m_isPsychoPopup || m_isGiantMadPopup
			|| m_isGiantFearlessPopup || m_isBulletPopup) {

			m_isBlinking = false;
		} else {
			m_isBlinking = true;
		}
		
	}

	//check if any	index (slot) has the given bullet selected
	private bool isFire() {
		// These checks look at slots 1 to 4 only; ShowBullets uses them to reject an element
		// already equipped in another slot.
		return m_slot[1] == UIConstants.POWER_FIRE || m_slot[2] == UIConstants.POWER_FIRE || m_slot[3] == UIConstants.POWER_FIRE || m_slot[4] == UIConstants.POWER_FIRE;
	} 
	
	private bool isFreeze() {
		return m_slot[1] == UIConstants.POWER_FREEZE || m_slot[2] == UIConstants.POWER_FREEZE || m_slot[3] == UIConstants.POWER_FREEZE || m_slot[4] == UIConstants.POWER_FREEZE;
	}  
	
	private bool isLightning() {
		return m_slot[1] == UIConstants.POWER_LIGHTNING || m_slot[2] == UIConstants.POWER_LIGHTNING || m_slot[3] == UIConstants.POWER_LIGHTNING || m_slot[4] == UIConstants.POWER_LIGHTNING;
	}  
	
	private bool isGround() {
		return m_slot[1] == UIConstants.POWER_MUD || m_slot[2] == UIConstants.POWER_MUD || m_slot[3] == UIConstants.POWER_MUD || m_slot[4] == UIConstants.POWER_MUD;
	}  

	private bool isUlti() {
        return m_slot[1] == UIConstants.POWER_ULTIMATE || m_slot[2] == UIConstants.POWER_ULTIMATE || m_slot[3] == UIConstants.POWER_ULTIMATE || m_slot[4] == UIConstants.POWER_ULTIMATE;
	}  
	
	//	Show bullets popup
	public void ShowBullets() {
		// Opening the chooser clears every per-enemy flag and closes the equipped popup;
		// GUI.enabled starts false and each entry below sets it again for its own button.
		m_isShowPopup = true;
		m_isEnemyPrevPopup = true;
		m_isEquipped= false;
		m_isClassicPopup = false;
		m_isFlamingPopup = false;
		m_isColdCutPopup = false;
		m_isZappyPopup = false;
		m_isHardRoastedPopup =  false;
		m_isMummyPopup = false;
		m_isZombiePopup = false;
		m_isBoxerPopup = false;
		m_isMadPopup = false;
		m_isPsychoPopup = false;
		m_isGiantMadPopup = false;
		m_isGiantFearlessPopup = false;
		GUI.enabled = false;
		GUI.BeginGroup(m_bulletsPopupRects[0]);
		GUI.DrawTexture(m_bulletsPopupRects[1],UIConstants.BG_COMMON_POPUP);

		// Each elemental button is enabled only when the core reports that element unlocked.
		EnableElemental(m_coreScript.UnlockFire());

		// GUI.Button is evaluated before the slot check, so the button is always drawn, but a
		// click is ignored when fire already sits in a slot.
		if(GUI.Button(m_bulletBtns[0],string.Empty, m_btnSelect[1])
			&& !isFire()) {
			// If the slot being replaced held another element, that element's cooldown script is
			// disabled before fire's script is enabled.
			if (isFreeze() && m_power == UIConstants.POWER_FREEZE) {
				m_freezeScript.enabled = false;
			} else if (isLightning() && m_power == UIConstants.POWER_LIGHTNING) {
				m_lightningScript.enabled = false;
			} else if (isGround() && m_power == UIConstants.POWER_MUD) {
				m_mudSript.enabled = false;
			} else if (isUlti() && m_power == UIConstants.POWER_ULTIMATE) {
				m_ultiScript.enabled = false;
			}
			m_power = UIConstants.POWER_FIRE;
			m_fireScript.enabled = true;
			// Moves the fire cooldown effect to the slot being filled and tags it with the spell
			// name.
			SetInfinitePower(m_fireHolder, m_slotCheck, "FIRE");
			m_coreScript.isElemental = true;
			m_isShowPopup= false;
			m_isBulletPopup= false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.Button(m_bulletBtns[0],string.Empty, m_bulletStyle[UIConstants.POWER_FIRE]);

		EnableElemental(m_coreScript.UnlockFreeze());
		
		if(GUI.Button(m_bulletBtns[1],string.Empty, m_btnSelect[1])
			&& !isFreeze()) {
			if (isFire() && m_power == UIConstants.POWER_FIRE) {
				m_fireScript.enabled = false;
			} else if (isLightning() && m_power == UIConstants.POWER_LIGHTNING) {
				m_lightningScript.enabled = false;
			} else if (isGround() && m_power == UIConstants.POWER_MUD) {
				m_mudSript.enabled = false;
			} else if (isUlti() && m_power == UIConstants.POWER_ULTIMATE) {
				m_ultiScript.enabled = false;
			}
			m_power = UIConstants.POWER_FREEZE;
			m_freezeScript.enabled = true;
			SetInfinitePower(m_freezeHolder, m_slotCheck, "FREEZE");
			m_coreScript.isElemental = true;
			m_isShowPopup= false;
			m_isBulletPopup= false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.Button(m_bulletBtns[1],string.Empty, m_bulletStyle[UIConstants.POWER_FREEZE]);

		EnableElemental(m_coreScript.UnlockLightning());
		
		if(GUI.Button(m_bulletBtns[2],string.Empty, m_btnSelect[1])
			&& !isLightning()) {
			if (isFire() && m_power == UIConstants.POWER_FIRE) {
				m_fireScript.enabled = false;
			} else if (isFreeze() && m_power == UIConstants.POWER_FREEZE) {
				m_freezeScript.enabled = false;
			} else if (isGround() && m_power == UIConstants.POWER_MUD) {
				m_mudSript.enabled = false;
			} else if (isUlti() && m_power == UIConstants.POWER_ULTIMATE) {
				m_ultiScript.enabled = false;
			}
			m_power = UIConstants.POWER_LIGHTNING;
			m_lightningScript.enabled = true;
			SetInfinitePower(m_lightningHolder, m_slotCheck, "LIGHTNING");
			m_coreScript.isElemental = true;
			m_isShowPopup= false;
			m_isBulletPopup= false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.Button(m_bulletBtns[2],string.Empty, m_bulletStyle[UIConstants.POWER_LIGHTNING]);

		EnableElemental(m_coreScript.UnlockGround());
		
		if(GUI.Button(m_bulletBtns[3],string.Empty, m_btnSelect[1])
			&& !isGround()) {
			if (isFire() && m_power == UIConstants.POWER_FIRE) {
				m_fireScript.enabled = false;
			} else if (isFreeze() && m_power == UIConstants.POWER_FREEZE) {
				m_freezeScript.enabled = false;
			} else if (isLightning() && m_power == UIConstants.POWER_LIGHTNING) {
				m_lightningScript.enabled = false;
			} else if (isUlti() && m_power == UIConstants.POWER_ULTIMATE) {
				m_ultiScript.enabled = false;
			}
			m_power = UIConstants.POWER_MUD;
			m_mudSript.enabled = true;
			SetInfinitePower(m_groundHolder, m_slotCheck, "MUD");
			m_coreScript.isElemental = true;
			m_isShowPopup= false;
			m_isBulletPopup= false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.Button(m_bulletBtns[3],string.Empty, m_bulletStyle[UIConstants.POWER_MUD]);
		
		// Stocked bullets are enabled only while their count is above 0, and they take no cooldown
		// script.
		EnableNonElement(m_coreScript.qtySlimyStone);
		
		if(GUI.Button(m_bulletBtns[4],string.Empty, m_btnSelect[1])) {
			m_power = UIConstants.POWER_SLIMY;
			m_coreScript.isElemental = false;
			m_isShowPopup= false;
			m_isBulletPopup= false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.Button(m_bulletBtns[4],string.Empty, m_bulletStyle[UIConstants.POWER_SLIMY]);	
		
		EnableNonElement(m_coreScript.qtyPoisonStone);
		
		if(GUI.Button(m_bulletBtns[5],string.Empty, m_btnSelect[1])) {
			m_power = UIConstants.POWER_POISON;  
			m_coreScript.isElemental = false;
			m_isShowPopup= false;
			m_isBulletPopup= false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.Button(m_bulletBtns[5],string.Empty, m_bulletStyle[UIConstants.POWER_POISON]);
		
		EnableNonElement(m_coreScript.qtyBurstShot);
		
		if(GUI.Button(m_bulletBtns[6],string.Empty, m_btnSelect[1])){
			m_power = UIConstants.POWER_BURST; 			
			m_coreScript.isElemental = false;
			m_isShowPopup= false;
			m_isBulletPopup= false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.Button(m_bulletBtns[6],string.Empty, m_bulletStyle[UIConstants.POWER_BURST]);
		
		EnableNonElement(m_coreScript.qtyScatterShot);
		
		if(GUI.Button(m_bulletBtns[7],string.Empty, m_btnSelect[1])) {
			m_power = UIConstants.POWER_SCATTER;
			m_coreScript.isElemental = false;
			m_isShowPopup= false;
			m_isBulletPopup= false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.Button(m_bulletBtns[7],string.Empty, m_bulletStyle[UIConstants.POWER_SCATTER]);
		
		EnableNonElement(m_coreScript.qtyOdinStone);
		
		if(GUI.Button(m_bulletBtns[8],string.Empty, m_btnSelect[1])) {
			m_power = UIConstants.POWER_ODIN;
			m_coreScript.isElemental = false;
			m_isShowPopup= false;
			m_isBulletPopup= false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.Button(m_bulletBtns[8],string.Empty, m_bulletStyle[UIConstants.POWER_ODIN]);
		// Normal shots are always selectable, and choosing them sets isElemental true.
		GUI.enabled = true;
    
		if(GUI.Button(m_bulletBtns[9],string.Empty,m_btnSelect[1])) {
            m_power = UIConstants.POWER_NORMAL;
			m_coreScript.isElemental = true;
			m_isShowPopup= false;
			m_isBulletPopup= false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.Button(m_bulletBtns[9],string.Empty, m_bulletStyle[UIConstants.POWER_NORMAL]);
		
		// The ultimate button exists only when isFull is true; it uses the same replace-and-enable
		// steps as the elements, with literal type numbers.
		if(m_coreScript.isFull) {
			if(GUI.Button(m_bulletBtns[10],string.Empty, m_btnSelect[1])
				&& !isUlti()) {
                if (isFire() && m_power == 1) {
					m_fireScript.enabled = false;
				} else if (isFreeze() && m_power == 2) {
					m_freezeScript.enabled = false;
				} else if (isLightning() && m_power == 3) {
					m_lightningScript.enabled = false;
				} else if (isGround() && m_power == 4) {
					m_mudSript.enabled = false;
				}

                m_power = 11;
                m_ultiScript.enabled = true;
				SetInfinitePower(m_ultiHolder, m_slotCheck, "ULTIMATE_STONE");
				m_coreScript.isElemental = true;
				m_isShowPopup= false;
				m_isBulletPopup= false;
				m_sounds.PlayButtonClick();
			}
			
			GUI.Button(m_bulletBtns[10],string.Empty, m_bulletStyle[11]);
		}
		
		if(GUI.Button(m_bulletsPopupRects[2],string.Empty,m_btnStyle[2])){
			m_isShowPopup = false;
			m_isBulletPopup = false;
			m_isShowResultsPopup = false;
			m_sounds.PlayButtonClick();
		}
		
		// Counts are shown for these four stocked types only.
		GUI.Box(m_bulletsQtyRects[4], "X" + m_coreScript.qtySlimyStone, m_fontMidLeftBlck20);
		GUI.Box(m_bulletsQtyRects[5], "X" + m_coreScript.qtyPoisonStone, m_fontMidLeftBlck20);
		GUI.Box(m_bulletsQtyRects[6], "X" + m_coreScript.qtyBurstShot, m_fontMidLeftBlck20);
		GUI.Box(m_bulletsQtyRects[7], "X" + m_coreScript.qtyScatterShot, m_fontMidLeftBlck20);
		
		GUI.EndGroup();	
	}

	// Unlock slot 3
	private void UnlockSlot3 (int p_slotUpgrade) {
		// With no slot upgrade, slot 3 is disabled and a locked-slot image is drawn over it. A new
		// style is built on every such call.
		if(p_slotUpgrade >= 1) {
			GUI.enabled = true;
		}else{
			GUI.enabled = false;

			m_bulletSlot = UIHelper.NewButtonStyle(UIConstants.BTN_SLOTS);
			GUI.Button(m_enemyPreviewRects[13], string.Empty, m_bulletSlot);
		}
	}


	// Unlock slot 4
	private void UnlockSlot4(int p_slotUpgrade) {
	
		// Slot 4 needs at least two slot upgrades; otherwise it gets the same locked treatment as
		// slot 3.
		if(p_slotUpgrade >= 2) {
			GUI.enabled = true;
	
		}else{
			GUI.enabled = false;
            m_bulletSlot = UIHelper.NewButtonStyle(UIConstants.BTN_SLOTS);
			GUI.Button(m_enemyPreviewRects[14], string.Empty, m_bulletSlot);

		}
	}

	// Check if it's Non-element
	private void EnableNonElement(int p_qtyBulletType) {
		// Sets GUI.enabled for the next stocked-bullet button: disabled at zero or a negative
		// count.
		if(p_qtyBulletType <= 0) {
			GUI.enabled = false;
		} else {
			GUI.enabled = true;
		}
	}

	// Check if it's Elemental
	private void EnableElemental(bool p_unlockType) {
		// Sets GUI.enabled for the next elemental button from its unlock state.
		if(!p_unlockType) {
			GUI.enabled = false;
		} else {
			GUI.enabled = true;
		}
	}

	// Check slot
	private void SlotChecker () {
		// Copies m_power into the slot being edited; any other m_slotCheck value, including the
		// starting 0, changes nothing.
		switch(m_slotCheck) {
		case 1:	m_slot[1] = m_power; break;
		case 2:	m_slot[2] = m_power; break;
		case 3:	m_slot[3] = m_power; break;
		case 4:	m_slot[4] = m_power; break;
		}
	}
	
	// Equip the necessary bullet.
	public void EquipBullet(int p_slot) {
		
		// Maps a slot's bullet type to the core's bullet type. Elemental and ultimate types are
		// equipped only while their button script reports notReady, and a type not listed does
		// nothing.
		switch(p_slot){

        case UIConstants.POWER_FIRE:
				if(m_fireScript.notReady) {
                    m_coreScript.EquipBulletType(Constants.FIRE_TYPE);
                }
                break;
	
            case UIConstants.POWER_FREEZE:
                if (m_freezeScript.notReady)
                {
                    m_coreScript.EquipBulletType(Constants.FREEZE_TYPE);
                }
                break;
	
            case UIConstants.POWER_LIGHTNING:		
                if (m_lightningScript.notReady)
                {
                    m_coreScript.EquipBulletType(Constants.LIGHTNING_TYPE);
                }
                break;
	
            case UIConstants.POWER_MUD:	
                if (m_mudSript.notReady)
                {
                    m_coreScript.EquipBulletType(Constants.GROUND_TYPE);
                }
                break;
	
            case UIConstants.POWER_SLIMY:	
                m_coreScript.EquipBulletType(Constants.SLIMY_TYPE);
                break;
	
            case UIConstants.POWER_POISON:	
                m_coreScript.EquipBulletType(Constants.POISON_TYPE);
                break;
	
            case UIConstants.POWER_BURST:	
                m_coreScript.EquipBulletType(Constants.BURST_TYPE);
                break;
	
            case UIConstants.POWER_SCATTER:	
                m_coreScript.EquipBulletType(Constants.SCATTER_TYPE);
                break;
	
            case UIConstants.POWER_ODIN:	
                m_coreScript.EquipBulletType(Constants.ODIN_TYPE);
                break;
	
            case UIConstants.POWER_ULTIMATE:	
                if(m_ultiScript.notReady) {
                    m_coreScript.EquipBulletType(Constants.ULTIMATE_TYPE);
                }
                break;
	
			case UIConstants.POWER_NORMAL:
                m_coreScript.EquipBulletType(Constants.NORMAL_TYPE);
                break;
		}
		
	}

	// Shows the quantity of the bullet before getting in game
	private string LabelQuantity(int p_slot) {
		
		// Only stocked bullet types have a count; every other type returns "0".
		int quantity = 0;
		
		switch(p_slot) {
	
			case UIConstants.POWER_SLIMY:	quantity = m_coreScript.qtySlimyStone; break;
			case UIConstants.POWER_POISON:	quantity = m_coreScript.qtyPoisonStone; break;
			case UIConstants.POWER_BURST:	quantity = m_coreScript.qtyBurstShot; break;
			case UIConstants.POWER_SCATTER:	quantity = m_coreScript.qtyScatterShot; break;
			case UIConstants.POWER_ODIN:	quantity = m_coreScript.qtyOdinStone; break;
		}
		
		return quantity.ToString();
	}

	// Unpauses the game
	public void Unpause() {
		// Resumes the music, sets the core back to running and restores normal time.
		m_inGameBGM.ResumeBGM();
        m_coreScript.state = Constants.STATE_RUNNING;
        Time.timeScale = 1;
	}

	// Font style.
	private void SetTextStyleValues() {
		// Each style takes a high- and a low-resolution font asset name; without the custom font,
		// smaller Arial Unicode sizes stand in for the 20 and 30 sizes.
		if(UIHelper.useCustomFont) {
			m_robinFilled20Style = UIHelper.NewTextStyle(Color.black, UIHelper.MIDCENTER, "ROBINFILLED20_Hi", "ROBINFILLED20_Lo");
			m_textOutline30Style = UIHelper.NewTextStyle(Color.black, UIHelper.MIDCENTER, "ROBINFILLED30_Hi", "ROBINFILLED30_Lo");
			m_textIn30Style = UIHelper.NewTextStyle(Color.yellow ,UIHelper.MIDCENTER, "ROBINFILLED30_Hi", "ROBINFILLED30_Lo");
            m_textIn20Style = UIHelper.NewTextStyle(Color.yellow, UIHelper.MIDCENTER, "ROBINFILLED20_Hi", "ROBINFILLED20_Lo");
			m_textMidLeft20 = UIHelper.NewTextStyle(Color.yellow, UIHelper.MIDLEFT, "ROBINFILLED20_Hi", "ROBINFILLED20_Lo");
			m_fontMidLeftBlck20 = UIHelper.NewTextStyle(Color.white, UIHelper.MIDLEFT, "ROBINFILLED20_Hi", "ROBINFILLED20_Lo");
		} else {
			m_robinFilled20Style = UIHelper.NewTextStyle(Color.black, UIHelper.MIDCENTER, "ARIALUNI16_Hi", "ARIALUNI16_Lo");
			m_textOutline30Style = UIHelper.NewTextStyle(Color.black, UIHelper.MIDCENTER, "ARIALUNI20_Hi","ARIALUNI20_Lo");
			m_textIn30Style = UIHelper.NewTextStyle(Color.yellow ,UIHelper.MIDCENTER, "ARIALUNI20_Hi","ARIALUNI20_Lo");
			m_textIn20Style = UIHelper.NewTextStyle(Color.yellow ,UIHelper.MIDCENTER,"ARIALUNI20_Hi","ARIALUNI20_Lo");
			m_textMidLeft20 = UIHelper.NewTextStyle(Color.yellow ,UIHelper.MIDLEFT,"ARIALUNI16_Hi","ARIALUNI16_Lo");
			m_fontMidLeftBlck20 = UIHelper.NewTextStyle(Color.white, UIHelper.MIDLEFT, "ARIALUNI16_Hi","ARIALUNI16_Lo");
		}
	}

	// Setting up of buttons
	private void SetHudButtonStyleValues() {
		// Each loop is bounded by the target style array, so the matching UIConstants texture
		// arrays need at least that many entries.
		for(int length = m_btnStyle.Length, index=0; index<length; index++){
			m_btnStyle[index] = UIConstants.NewButtonStyle( new Texture2D[] 
				{UIConstants.BTNS_HUD_NORMAL[index],UIConstants.BTNS_HUD_HIT[index]}
			);
		}	
		m_btnYesStyle = UIHelper.NewButtonStyle(UIConstants.BTN_YES);
		m_btnCancelStyle = UIHelper.NewButtonStyle(UIConstants.BTN_CANCEL);
		m_btnOkStyle = UIHelper.NewButtonStyle(UIConstants.BTN_OK);
		m_repair = UIHelper.NewButtonStyle(UIConstants.BTN_REPAIR);

		for(int length = m_btnPauseMenuStyle.Length, index=0; index<length; index++){
			m_btnPauseMenuStyle[index] = UIConstants.NewButtonStyle(new Texture2D[] 
				{UIConstants.BTN_PAUSE_NORMAL[index],UIConstants.BTN_PAUSE_HIT[index]}
			);
		}
		
		for(int length = m_bulletStyle.Length, index=0; index<length; index++){			
				// Every bullet gets the same selection-frame style plus its own icon style with no
				// pressed texture, indexed by bullet type.
				m_btnSelect[index] = UIHelper.NewButtonStyle(UIConstants.SELECT_STATE);   
				m_bulletStyle[index] = UIHelper.NewButtonStyle(new Texture2D[]
	                {UIConstants.CONSTANT_BULLETS[index],null}
	            );
		}
		
		
		for(int length = m_resultBtnStyle.Length, index=0; index<length; index++){
			m_resultBtnStyle[index] = UIHelper.NewButtonStyle(new Texture2D[]
				{UIConstants.RESULTS_MENU_NORMAL[index],UIConstants.RESULTS_MENU_HIT[index]}
	                 );
		}
		
		for(int length = m_enemyChix.Length, index=0 ; index<length ; index++){
			m_enemyChix[index] = UIHelper.NewButtonStyle(new Texture2D[] {UIConstants.ENEMIES[index], null});
		}
		
		// Replaces the visibility array with 13 true entries and, through the assignments inside
		// it, sets every per-enemy flag true; Start then clears entries 1 to 12.
		enemyPreviewPopupArray = new bool[]{true, m_isClassicPopup = true, m_isFlamingPopup = true, 
			m_isColdCutPopup = true, m_isZappyPopup = true, m_isHardRoastedPopup = true, m_isMummyPopup = true, 
			m_isZombiePopup = true, m_isBoxerPopup = true, m_isMadPopup = true, m_isPsychoPopup = true, 	
			m_isGiantMadPopup = true, m_isGiantFearlessPopup = true};		
	}
	
	//Shows the Count Down popup
	public void ShowCountDown() {
		// Controls under the countdown are enabled only on a frame when m_enableGui is set.
		GUI.enabled = m_enableGui;

		// pauseTime is truncated and shifted to an index; for example 3.7 gives 3 and so frame 2.
		// Below 1 the index is -1 and the countdown closes, and values of 5 or more would fall
		// outside the four frames.
		int index = ((int) m_coreScript.pauseTime) - 1;
		if (index > -1) {
			GUI.Box(m_rectCountDown[index], string.Empty, m_countDownStyle[index]);
		} else {
			m_countDownPopUp = false;
		}
	}
	
	// Setting up of countdown
	public void SetCountDownStyle() {
		
		// Countdown styles use the same texture for normal and pressed states; ShowCountDown
		// depends on this method having run.
		for(int length = m_countDownStyle.Length, index=0 ; index<length ; index++){
			m_countDownStyle[index] = UIConstants.NewButtonStyle(new Texture2D[] 
			                                                     {UIConstants.COUNT_DOWN[index],UIConstants.COUNT_DOWN[index]}
			                                                     );
		}
		
		// The preview grid's cell button style is also built only here.
		m_chickenBtn = UIHelper.NewButtonStyle(UIConstants.BG_CHICKEN_ENEMY);
	}

	// Checks if the bullet type has an infinite quantity
	private bool isInfinite(int p_slot) {
		
		// Elemental, ultimate and normal shots count as infinite; ShowEquipped still shows a
		// quantity for normal shots.
		if(p_slot == UIConstants.POWER_FIRE || p_slot==UIConstants.POWER_FREEZE || p_slot==UIConstants.POWER_MUD || p_slot==UIConstants.POWER_LIGHTNING || p_slot==UIConstants.POWER_ULTIMATE ||p_slot == UIConstants.POWER_NORMAL) {
			return true;
		}
		return false;
	}

	// Function to generate Rect - this will minimize using Rect class.
	private Rect GeneratedRect(float p_left, float p_top, float p_width, float p_height) {
		// Positions are multiplied by the buffer unit and sizes by the ratio alone; for example a
		// ratio of 2 turns width 64 into 128 pixels and left 10 into 20 buffer units.
		return new Rect(p_left * m_bufferX, p_top * m_bufferY, p_width * m_normRatioX, p_height * m_normRatioY);	
	}
	// Set infinite power's cooldown time
	private void SetInfinitePower(GameObject p_holder, int p_slot, string p_spellType) {
		// Looks up the spells script by name on the chosen holder, then places its effect on slot
		// p_slot and sets its spell type string.
		m_spellsScript = p_holder.GetComponent("InGameSpellsScript") as InGameSpellsScript;
		m_spellsScript.SetPos(p_slot);
		m_spellsScript.SetSpellType(p_spellType);
	}
	//	End of Private Functions
}
