/*
 * Draws the shop screen with Unity's immediate-mode GUI: a full-screen background, the player's
 * coin total, eight item buttons with price labels, a back button and, outside a game, a button
 * for more coins. Awake finds or spawns the sound holder, loads settings, adds a PopUpShopScript
 * to the same object and works out every rect once from base-resolution coordinates, and Start
 * builds the styles. In each OnGUI pass the item buttons only raise flags on the popup component,
 * and FunctionsFromPopup then draws whichever popups those flags select. When fromInGame is set,
 * the HUD scripts on this object are hidden while the shop is shown and turned back on by the back
 * button.
 */
using UnityEngine;

public class GuiShopScript : MonoBehaviour
{

	/// <summary>
	/// Indexes into m_shopBtnsRects; the rect at index 2 has no constant and is not read in this
	/// class.
	/// </summary>
	private const int BACK = 0, PLUS = 1;

	private Rect m_rectBg;

	private Rect[] m_shopBtnsRects = new Rect[3];
	private Rect[] m_itemsRects = new Rect[8], m_currentMoneyRects = new Rect[8];
	private Rect m_moneyHolderRect, m_moneyRect;

	/// <summary>
	/// Screen size divided by the base layout size, so a screen twice the base width gives
	/// m_normRatioX = 2 and a 130-wide item becomes 260 pixels.
	/// </summary>
	private float m_normRatioX, m_normRatioY;
	/// <summary>
	/// UIConstants.BUFFER scaled by the same ratios; GeneratedRect multiplies positions by these,
	/// so positions are given in buffer units and sizes in base pixels.
	/// </summary>
	private float m_bufferX, m_bufferY;

	private GUIStyle m_robinFilled30Style,  m_robinFilled20Style;
	private GUIStyle[] m_moreCoinsBtnStyle = new GUIStyle[2],m_itemsbtnStyle = new GUIStyle[8];
	private GUIStyle m_backBtnStyle;

	/// <summary>
	/// Turns false after the first ShowItems pass, so the glow over the coins button is drawn in
	/// only one frame.
	/// </summary>
	private bool m_isBlinking = true;
	/// <summary>
	/// Set through fromInGame, and only read from Start onward; setting it after Start leaves the
	/// HUD references null while OnGUI and ShowItems still use them.
	/// </summary>
	private bool m_fromInGame;

	private PopUpShopScript m_shopPopup;
	private OptionsSettings m_optionsSettings;
	private SoundsScript m_sounds;
	private GameCoreScript m_coreScript;

	/// <summary>
	/// Cached between frames, because the table lookups in ShowItems only run while the counts are
	/// below their caps.
	/// </summary>
	private int m_upgradeFenceprice, m_bulletPrice;


	public Color title_blink = GUI.color;

	private GuiHudScript m_guiHud;
	private PopUpHudScript m_hudPopUp;

	void Awake ()
	{
		m_coreScript = GameCoreScript.GetInstance();

		// The sound holder may already exist from an earlier scene; it is spawned only when no
		// object with that clone name is found, so the lookup below always has a target.
		if (!GameObject.Find ("SoundHolder(Clone)")) {
			Instantiate (Resources.Load ("Prefabs/Sounds/SoundHolder"),
										 Camera.main.transform.position,
										 Camera.main.transform.rotation);
		}

		m_sounds = GameObject.Find ("SoundHolder(Clone)").GetComponent (typeof(SoundsScript)) as SoundsScript;

		m_optionsSettings = OptionsSettings.GetInstance ();
		m_optionsSettings.LoadSettings ();

		// The popup component is created here and owned by this object; every item button below
		// talks to it only through its show flags.
		m_shopPopup = gameObject.AddComponent (typeof(PopUpShopScript)) as PopUpShopScript;

		m_normRatioX = Screen.width / (float)UIConstants.BASE_WIDTH;
		m_normRatioY = Screen.height / (float)UIConstants.BASE_HEIGHT;
		
		m_bufferX = UIConstants.BUFFER * m_normRatioX;
		m_bufferY = UIConstants.BUFFER * m_normRatioY;

		m_rectBg = new Rect (0, 0, Screen.width, Screen.height);

		m_shopBtnsRects [BACK] = GeneratedRect (05, 07, 100, 100);
		m_shopBtnsRects [PLUS] = GeneratedRect (090, 08, 97, 98);
		m_shopBtnsRects [2] = GeneratedRect (90, 8, 97, 98);
			
		m_moneyHolderRect = GeneratedRect (50, 7, 253, 100);
		m_moneyRect = GeneratedRect (65, 10, 150, 75);

		float itemWidth = 130;
		float itemHeight = 175;

		m_itemsRects [0] = GeneratedRect (4, 45, itemWidth, itemHeight);
		m_itemsRects [1] = GeneratedRect (44, 45, itemWidth, itemHeight);
		m_itemsRects [2] = GeneratedRect (84, 45, itemWidth, itemHeight);
		m_itemsRects [3] = GeneratedRect (4, 95, itemWidth, itemHeight);
		m_itemsRects [4] = GeneratedRect (44, 95, itemWidth, itemHeight);
		m_itemsRects [5] = GeneratedRect (84, 95, itemWidth, itemHeight);
		m_itemsRects [6] = GeneratedRect (4, 145, itemWidth, itemHeight);
		m_itemsRects [7] = GeneratedRect (44, 145, itemWidth, itemHeight);

		float priceLabelWidth = 75;
		float priceLabelHeight = 33;

		m_currentMoneyRects [0] = GeneratedRect (15, 75, priceLabelWidth, priceLabelHeight);
		m_currentMoneyRects [1] = GeneratedRect (55, 75, priceLabelWidth, priceLabelHeight);
		m_currentMoneyRects [2] = GeneratedRect (95, 75, priceLabelWidth, priceLabelHeight);
		m_currentMoneyRects [3] = GeneratedRect (15, 125, priceLabelWidth, priceLabelHeight);
		m_currentMoneyRects [4] = GeneratedRect (55, 125, priceLabelWidth, priceLabelHeight);
		m_currentMoneyRects [5] = GeneratedRect (95, 125, priceLabelWidth, priceLabelHeight);
		m_currentMoneyRects [6] = GeneratedRect (15, 175, priceLabelWidth, priceLabelHeight);
		m_currentMoneyRects [7] = GeneratedRect (55, 175, priceLabelWidth, priceLabelHeight);

		// Loads the shop assets and unloads the main menu ones, so Start, which builds styles from
		// UIConstants textures, must run after this.
		UIConstants.InitShop();
		UIConstants.UnloadMainMenu ();
	}

	void Start ()
	{
		// The HUD components are fetched only when opened from a game; OnGUI and the back button
		// use them under the same condition.
		if (m_fromInGame) {
			m_guiHud = GetComponent (typeof(GuiHudScript)) as GuiHudScript;
			m_hudPopUp = GetComponent (typeof(PopUpHudScript)) as PopUpHudScript;
		}
		
		SetTextStyles ();
		SetMenuButtonStyleValues ();

		
	}

	void OnGUI ()
	{
		// Disabled on every GUI pass, not once, so the HUD stays hidden for as long as the shop is
		// enabled.
		if (fromInGame) {
			m_guiHud.enabled = false;
			m_hudPopUp.enabled = false;
		}

		GUI.DrawTexture (m_rectBg, UIConstants.SHOP_BG);
		GUI.DrawTexture (m_moneyHolderRect, UIConstants.MONEY_HOLDER);
		GUI.Label (m_moneyRect, "" + m_coreScript.totalCoins, m_robinFilled30Style);

		ShowItems ();

		// ShowItems greys out its buttons while a popup is open; turning GUI back on here keeps
		// the popups drawn next clickable.
		GUI.enabled = true;

		FunctionsFromPopup ();
			
	}

	Rect GeneratedRect (float p_left, float p_top, float p_width, float p_height)
	{
		// Left and top use the buffer factors, width and height the plain ratios; with ratio 1,
		// GeneratedRect(4, 45, 130, 175) puts the item at (4 × BUFFER, 45 × BUFFER) with size 130
		// × 175.
		return new Rect (p_left * m_bufferX, p_top * m_bufferY, p_width * m_normRatioX, p_height * m_normRatioY);
	}

	private void ShowItems ()
	{
		// While the popup component reports a popup as shown, every shop button drawn below is
		// disabled.
		GUI.enabled = !m_shopPopup.showPopUp;

		// The Escape key takes the same path as the back button; in a game it hides the shop,
		// re-enables the HUD and asks it for a countdown, otherwise it loads the main menu scene.
		if (GUI.Button (m_shopBtnsRects [BACK], "", m_backBtnStyle) || Input.GetKeyDown (KeyCode.Escape)) {

			m_sounds.PlayButtonClick ();

			if (m_fromInGame) {
				m_hudPopUp.showCountdown = true;
				enabled = false;
				m_guiHud.enabled = true;
				m_hudPopUp.enabled = true;

			} else {
				Application.LoadLevel ("MainMenuScene");
			}
							
		}
		
		if (GUI.Button (m_itemsRects [0], "", m_itemsbtnStyle [0])) {
			m_shopPopup.showRepairTool = true;
			m_sounds.PlayButtonClick ();
		}

		GUI.Label (m_currentMoneyRects [0], "300", m_robinFilled20Style);

		
		if (GUI.Button (m_itemsRects [1], "", m_itemsbtnStyle [1])) {
			m_shopPopup.showSlimyStone = true;
			m_sounds.PlayButtonClick ();
		}

		GUI.Label (m_currentMoneyRects [1], "500", m_robinFilled20Style);

		
		if (GUI.Button (m_itemsRects [2], "", m_itemsbtnStyle [2])) {
			m_shopPopup.showPoisonStone = true;
			m_sounds.PlayButtonClick ();
		}

		GUI.Label (m_currentMoneyRects [2], "500", m_robinFilled20Style);
		
		if (GUI.Button (m_itemsRects [3], "", m_itemsbtnStyle [3])) {
			m_shopPopup.showBurstStone = true;
			m_sounds.PlayButtonClick ();
		}
      
		GUI.Label (m_currentMoneyRects [3],"500", m_robinFilled20Style);
		
		if (GUI.Button (m_itemsRects [4], "", m_itemsbtnStyle [4])) {
			m_shopPopup.showScatterStone = true;
			m_sounds.PlayButtonClick ();
		}
		
		GUI.Label (m_currentMoneyRects [4], "500", m_robinFilled20Style);
		
		if (GUI.Button (m_itemsRects [5], "", m_itemsbtnStyle [5])) {
			m_shopPopup.showOdinStone = true;
			m_sounds.PlayButtonClick ();
		}

		GUI.Label (m_currentMoneyRects [5], "1,000", m_robinFilled20Style);
		
		if (GUI.Button (m_itemsRects [6], "", m_itemsbtnStyle [6])) {
			m_shopPopup.showBulletUnlocked = true;
			m_sounds.PlayButtonClick ();
		}

		// Bullet slot price is looked up by how many slots are owned; at two or more the index
		// would pass the caps used here, so the label keeps the last price computed in this
		// instance, or 0 if none was.
		if (m_coreScript.qtybulletSlot < 2) {
			m_bulletPrice = Constants.PRICE_BULLETSLOT [m_coreScript.qtybulletSlot];
		}

		GUI.Label (m_currentMoneyRects [6], "" + m_bulletPrice, m_robinFilled20Style);
		
		if (GUI.Button (m_itemsRects [7], "", m_itemsbtnStyle [7])) {
			m_shopPopup.showFenceUpgrade = true;
			m_sounds.PlayButtonClick ();
		}
		
		// Same pattern for fence durability, capped at five upgrades: with qtyfenceDurabilty = 3
		// the label shows PRICE_FENCEDURABILITY[3].
		if (m_coreScript.qtyfenceDurabilty < 5) {
			m_upgradeFenceprice = Constants.PRICE_FENCEDURABILITY [m_coreScript.qtyfenceDurabilty];
		}

		GUI.Label (m_currentMoneyRects [7], "" + m_upgradeFenceprice, m_robinFilled20Style);

		// The buy-coins button and its glow are offered only from the main menu, not from inside a
		// game.
		if (!fromInGame) {

			if (GUI.Button (m_shopBtnsRects [PLUS], "", m_moreCoinsBtnStyle [0])) {
				m_sounds.PlayButtonClick ();
				m_shopPopup.showBuyGetCoins = true;
			}

			if (m_isBlinking) {
				// Alpha follows sin(5t), which repeats about every 1.26 seconds.
				title_blink.a = Mathf.Sin (Time.time * 5.0f);
				GUI.color = title_blink;
				GUI.DrawTexture (m_shopBtnsRects [PLUS], UIConstants.GLOW_BTN);
			}
		}

		DisableBlinking ();

	}

	private void DisableBlinking ()
	{
		m_isBlinking = false;
		
	}

	private void FunctionsFromPopup ()
	{
		// Each popup is drawn after the shop so it sits on top; several flags can be true at once
		// and each selected popup is drawn.
		if (m_shopPopup.showBuyCoinsPopup || m_shopPopup.showBuyCoinsPopup && Input.GetKeyDown (KeyCode.Escape)) {
			m_shopPopup.BuyCoins ();
		}

		if (m_shopPopup.showBuyGetCoins) {
			m_shopPopup.BuyGetCoins ();
		}
		if (m_shopPopup.showRepairTool) {
			m_shopPopup.RepairToolPOpup ();
		}

		if (m_shopPopup.showSlimyStone) {
			m_shopPopup.SlimyStonePopup ();
		}

		if (m_shopPopup.showPoisonStone) {
			m_shopPopup.PoisonStonePopup ();
		}

		if (m_shopPopup.showBurstStone) {
			m_shopPopup.BurstStonePopup ();
		}

		if (m_shopPopup.showScatterStone) {
			m_shopPopup.ScatterStonePopup ();
		}

		if (m_shopPopup.showOdinStone) {
			m_shopPopup.OdinStonePopup ();
		}

		if (m_shopPopup.showBulletUnlocked) {
			m_shopPopup.BulletUnlockedPopup ();
		}

		if (m_shopPopup.showFenceUpgrade) {
			m_shopPopup.FenceUpgradePopup ();
		}

		if (m_shopPopup.showInsuficientMoney) {
			m_shopPopup.InsufficientMoney ();
		}

	}

	private void SetTextStyles ()
	{

		m_robinFilled30Style = UIHelper.NewTextStyle (Color.green, UIHelper.MIDLEFT, "ROBINFILLED30_Hi", "ROBINFILLED30_Lo");
		m_robinFilled20Style = UIHelper.NewTextStyle (Color.black, UIHelper.MIDLEFT, "ROBINFILLED20_Hi", "ROBINFILLED20_Lo");

	}

	private void SetMenuButtonStyleValues ()
	{

		// Each coins button style pairs a normal and a pressed texture from the same index.
		for (int j = 0; j < m_moreCoinsBtnStyle.Length; j++) {
			m_moreCoinsBtnStyle [j] = UIConstants.NewButtonStyle (new Texture2D[]{UIConstants.BTNS_SHOP_NORMAL [j], UIConstants.BTNS_SHOP_HIT [j]});
		}

		m_backBtnStyle = UIHelper.NewButtonStyle (UIConstants.BTN_BACK);

		for (int j = 0; j < m_itemsbtnStyle.Length; j++) {
			// Item buttons get only a normal texture, with null in the pressed slot.
			m_itemsbtnStyle [j] = UIConstants.NewButtonStyle (new Texture2D[]{UIConstants.SHOP_ITEMS [j], null});
		}

	}

	/// <summary>
	/// Must be assigned before Start runs so the HUD components are fetched.
	/// </summary>
	public bool fromInGame {
		set { m_fromInGame = value; }
		get { return m_fromInGame; }
	}
}
