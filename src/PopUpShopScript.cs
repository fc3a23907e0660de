/*
 * Draws the shop's modal popups with Unity's immediate-mode GUI: a buy-or-get-coins chooser, a
 * coin-pack list, item purchase confirmations, slot and fence upgrades, and an insufficient-funds
 * notice. Each public drawing method must be called from an OnGUI pass; it draws one popup inside
 * a GUI group and turns button clicks into calls on the shared GameCoreScript, the sound player or
 * the store plugins. The methods never decide which popup to show. They only set and clear the
 * flags exposed by the properties, and the caller reads those flags to pick what to draw next
 * frame. Rects are built in Awake, while styles and the sound player are only ready after Start.
 */
using UnityEngine;

public class PopUpShopScript : MonoBehaviour
{
	#region VARIABLE

	/// <summary>
	/// All GUIStyle fields stay null until Start runs the two style setup methods, so no drawing
	/// method may be called before Start.
	/// </summary>
	GUIStyle m_btnYesStyle;
	GUIStyle m_btnCancelStyle;
	GUIStyle m_textPopStyle;
	GUIStyle m_robinFilled30Style;

	GUIStyle m_fontMidLeft20;

	GUIStyle m_closeBtnStyle;
	GUIStyle m_buyCoinsBtn;
	GUIStyle m_getFreeCoinsBtn;

	/// <summary>
	/// Set in Awake from the screen size; GeneratedRect multiplies by them, so Awake must set them
	/// before it builds any rect.
	/// </summary>
	float	m_normRatioX;
	float	m_normRatioY;
	float	m_bufferX;
	float	m_bufferY;

	//pop up items shop
	Rect[] m_itemsPopupRects		= new Rect[6];
	//pop up buy/get coins
	Rect[] m_buyGetCoinsRects		= new Rect[2];

	//pop up buy coins
	Rect[] m_coinsRects				= new Rect[11];
	/// <summary>
	/// Indices into IDConstants.IAB_COINPACK_ID, one for each of the four coin-pack buttons; they
	/// are assigned in Start and all read 0 before then.
	/// </summary>
	int coin_1000;
	int coin_2650;
	int coin_5500;
	int coin_12000;


	//shared popup
	Rect[] m_yesNoBtnRects 			= new Rect[2];
	/// <summary>
	/// Layout of the insufficient-funds popup: [0] is the group's place on screen, [1] the
	/// background at the group origin, [2] the close button and [3] the icon.
	/// </summary>
	Rect[] m_insufficientRects		= new Rect[4];


	//sprites
	GUIStyle[] m_popupIcons = new GUIStyle[15];
	/// <summary>
	/// Entries 0 to 2 decorate the coin list in BuyCoins; entry 3 is the icon in InsufficientMoney.
	/// </summary>
	GUIStyle[] m_buyCoinsIC = new GUIStyle[4];
	
	//pop up flags
	bool m_isShowPopup		     = false;
	/// <summary>
	/// Apart from the GUI.enabled lines in the two upgrade popups, these flags are only written in
	/// this class and never read in it; each drawing method sets m_isShowPopup and clears its own
	/// flag when closed or confirmed.
	/// </summary>
	bool m_isBuyCoins		 	 = false;
	
	bool m_isBuyGetCoinsPopup	 = false;
	bool m_isRepairToolPopup	 = false;
	bool m_isSlimyStonePopup 	 = false;
	bool m_isPoisonStonePopup 	 = false;
	bool m_isBurstStonePopup 	 = false;
	bool m_isScatterStonePopup 	 = false;
	bool m_isOdinStonePopup 	 = false;
	bool m_isBulletUnlockedPopup = false;
	bool m_isFenceUgradePopup 	 = false;
	bool m_isInsufficientPopup = false;
	
	SoundsScript    m_sounds;
	GameCoreScript  m_coreScript;
		
	#endregion
	
	
	#region PROPERTIES
	
	/// <summary>
	/// Plain pass-throughs to the flags, so a caller can open a popup by setting its flag and can
	/// check m_isShowPopup to know whether any shop popup is up.
	/// </summary>
	public bool showPopUp
	{
		get { return m_isShowPopup; } 
		set { m_isShowPopup = value; }
	}

	public bool showBuyGetCoins
	{
		get { return m_isBuyGetCoinsPopup; } 
		set { m_isBuyGetCoinsPopup = value; }
	}

	public bool showBuyCoinsPopup
	{
		get { return m_isBuyCoins; } 
		set { m_isBuyCoins = value; }
	}
	
	public bool showRepairTool
	{
		get { return m_isRepairToolPopup; } 
		set { m_isRepairToolPopup = value; }
	}
	
	public bool showSlimyStone
	{
		get { return m_isSlimyStonePopup; } 
		set { m_isSlimyStonePopup = value; }
	}
	
	public bool showPoisonStone
	{
		get { return m_isPoisonStonePopup; } 
		set { m_isPoisonStonePopup = value; }
	}
	
	public bool showBurstStone
	{
		get { return m_isBurstStonePopup; } 
		set { m_isBurstStonePopup = value; }
	}
	
	public bool showScatterStone
	{
		get { return m_isScatterStonePopup; } 
		set { m_isScatterStonePopup = value; }
	}
	
	public bool showOdinStone
	{
		get { return m_isOdinStonePopup; } 
		set { m_isOdinStonePopup = value; }
	}
	
	public bool showBulletUnlocked
	{
		get { return m_isBulletUnlockedPopup; } 
		set { m_isBulletUnlockedPopup = value; }
	}
	
	public bool showFenceUpgrade
	{
		get { return m_isFenceUgradePopup; } 
		set { m_isFenceUgradePopup = value; }
	}

	public bool showInsuficientMoney
	{
		get { return m_isInsufficientPopup; } 
		set { m_isInsufficientPopup = value; }
	}

	#endregion

	#region STANDARD FUNCTIONS
	
	void Awake()
	{
      	// Fetched first, because Start and every purchase button call into this shared core
      	// object.
      	m_coreScript = GameCoreScript.GetInstance();
		
		// Ratio of the real screen to the base design size; for example, a screen twice as wide as
		// UIConstants.BASE_WIDTH gives 2, so design widths double.
		m_normRatioX = Screen.width/(float)UIConstants.BASE_WIDTH;
		m_normRatioY = Screen.height/(float)UIConstants.BASE_HEIGHT;
		
		// One buffer is a grid step scaled to the screen, and GeneratedRect uses it for positions
		// but not sizes.
		m_bufferX = UIConstants.BUFFER * m_normRatioX;
		m_bufferY = UIConstants.BUFFER * m_normRatioY;
	
		//items popup
		m_itemsPopupRects[0] = GeneratedRect(5 , 70 , 447, 281);
		// Item popup layout: [0] places the group, [1] the background fills it from the group
		// origin, [2] the title, [3] the icon, [4] the quantity text and [5] the close button.
		// Once BeginGroup starts, the rects from [1] on are relative to the group.
		m_itemsPopupRects[1] = GeneratedRect(0 , 0 , 447, 281);
		m_itemsPopupRects[2] = GeneratedRect(1 , 30, 440, 64);
		m_itemsPopupRects[3] = GeneratedRect(65 , 8, 64, 64);
		m_itemsPopupRects[4] = GeneratedRect(83 , 13, 100, 50);
		m_itemsPopupRects[5] = GeneratedRect(95 , 2, 54, 58);
		
		//buy/get coins
		m_buyGetCoinsRects[0] = GeneratedRect(40 , 15, 126, 101);
		// The Buy Coins and Get Free Coins buttons in BuyGetCoins, stacked at the same left
		// position.
		m_buyGetCoinsRects[1] = GeneratedRect(40 , 40, 126, 101);
		
		//yes/no
		m_yesNoBtnRects[0] = GeneratedRect(25 , 50, 94, 60);
		// Yes and Cancel buttons, shared by every item and upgrade popup.
		m_yesNoBtnRects[1] = GeneratedRect(60 , 50, 94, 60);
		
		
		//BUY COINS
		m_coinsRects[0] = GeneratedRect(10 , 18, 275, 50);
		// Rows 0 to 3 are the coin-pack text boxes, 4 to 7 the matching buy buttons on the same
		// top values, and 8 to 10 the header icons.
		m_coinsRects[1] = GeneratedRect(10 , 28, 275, 50);
		m_coinsRects[2] = GeneratedRect(10 , 38, 275, 50);
		m_coinsRects[3] = GeneratedRect(10 , 48, 275, 50);
		m_coinsRects[4] = GeneratedRect(85 , 18, 50, 35);
		m_coinsRects[5] = GeneratedRect(85 , 28, 50, 35);
		m_coinsRects[6] = GeneratedRect(85 , 38, 50, 35);
		m_coinsRects[7] = GeneratedRect(85 , 48, 50, 35);
		m_coinsRects[8] = GeneratedRect(12 , 9, 37, 39);
		m_coinsRects[9] = GeneratedRect(38 , 9, 40, 39);
		m_coinsRects[10] = GeneratedRect(65 , 9, 37, 35);

		
		//insufficient funds
		m_insufficientRects[0] = GeneratedRect(23 , 85, 300, 150);
		m_insufficientRects[1] = GeneratedRect(0 , 0, 300, 150);
		m_insufficientRects[2] = GeneratedRect(60 , 0, 54, 58);
		m_insufficientRects[3] = GeneratedRect(20 , 4, 131, 130);
		
		// These are called before Start builds styles from UIConstants textures and before any
		// popup draws UIConstants.BG_SHOP_POPUP.
		UIConstants.InitBtnYes();
		UIConstants.InitShop();
	}
	
	
  void Start()
  {
		// Pack order is fixed: the first button buys entry 0 of IAB_COINPACK_ID, up to entry 3 for
		// the last.
		coin_1000 = 0;
		coin_2650 = 1;
		coin_5500 = 2;
		coin_12000 = 3;

      // Find needs the exact name of an instantiated object, "(Clone)" suffix included. If no such
      // object exists, Find returns null and GetComponent throws here.
      m_sounds = GameObject.Find("SoundHolder(Clone)").GetComponent(typeof(SoundsScript)) as SoundsScript;
      m_coreScript.syncTapPoints();
      
      // Builds the text and button styles once; drawing methods reuse these objects every frame.
      SetTextStyleValues();
      SetMenuButtonStyleValues();

  }
	
	#endregion
	
	#region PUBLIC FUNCTIONS
	
	/// <summary>
	/// Scales positions by the buffer and sizes by the plain ratio. For example, with both ratios
	/// 2, GeneratedRect(5, 70, 447, 281) gives left 5*m_bufferX, top 70*m_bufferY, width 894 and
	/// height 562.
	/// </summary>
	Rect GeneratedRect(float p_left, float p_top, float p_width, float p_height)
	{
		return new Rect( p_left*m_bufferX, p_top*m_bufferY
					   ,p_width*m_normRatioX,p_height*m_normRatioY);
	}

	/// <summary>
	/// Draws the chooser between paid coins and free offers. Close clears this popup's flags and
	/// calls syncTapPoints again, as Start does.
	/// </summary>
	public void BuyGetCoins() 
	{
		m_isShowPopup = true;
		
		// Each BeginGroup here is paired with the EndGroup at the end. Returning between them
		// would leave Unity's GUI clip stack unbalanced.
		GUI.BeginGroup(m_itemsPopupRects[0]);
		
		GUI.DrawTexture(m_itemsPopupRects[1], UIConstants.BG_SHOP_POPUP);
		
		if( GUI.Button(m_itemsPopupRects[5], "",m_closeBtnStyle))
		{
			m_sounds.PlayButtonClick();
			
			m_coreScript.syncTapPoints();
			m_isShowPopup = false;
			m_isBuyGetCoinsPopup = false;
		}
		
		// This only raises m_isBuyCoins and leaves the chooser flag set; BuyCoins clears
		// m_isBuyGetCoinsPopup the first time it is drawn.
		if(GUI.Button(m_buyGetCoinsRects[0],"",m_buyCoinsBtn))
		{
			m_sounds.PlayButtonClick();
			m_isBuyCoins = true;
			
		}
		
		if(GUI.Button(m_buyGetCoinsRects[1],"",m_getFreeCoinsBtn))
		{
			m_sounds.PlayButtonClick();
			
			// Opens the Tapjoy offer wall through its Android plugin. No flag changes, so the
			// chooser stays up behind it.
			TapjoyAndroid.showOffers();
		}
		
		GUI.EndGroup();
		
		
	}

	/// <summary>
	/// Draws the four coin packs, each with its own buy button. A click starts an Android in-app
	/// purchase and leaves the popup open, so the purchase result has to be handled outside this
	/// method.
	/// </summary>
	public void BuyCoins()
	{
		m_isShowPopup = true;
		// Clearing the chooser flag here makes sure the coin list replaces the chooser rather than
		// being drawn over it.
		m_isBuyGetCoinsPopup = false;
		
		GUI.BeginGroup(m_itemsPopupRects[0]);
			
		GUI.DrawTexture(m_itemsPopupRects[1], UIConstants.BG_SHOP_POPUP);
			
			if( GUI.Button(m_itemsPopupRects[5], "",m_closeBtnStyle))
			{

				m_sounds.PlayButtonClick();
				m_isShowPopup = false;
				m_isBuyCoins = false;
			}
			
			// The texts are fixed strings. Changing a pack means editing the text here and its
			// matching entry in IAB_COINPACK_ID together.
			GUI.Box(m_coinsRects[0],"1000         0           $1.29",m_fontMidLeft20);
			GUI.Box(m_coinsRects[1],"2650   (+150  coins)   $2.49",m_fontMidLeft20);
			GUI.Box(m_coinsRects[2],"5500   (+500  coins)   $4.99",m_fontMidLeft20);
			GUI.Box(m_coinsRects[3],"12000  (+2000 coins)   $9.99",m_fontMidLeft20);

			if(GUI.Button(m_coinsRects[4], "",m_btnYesStyle))
			{
				m_sounds.PlayButtonClick();
				// The product id comes from the pack index set in Start, so button order and id
				// order must stay in step.
				IABAndroid.purchaseProduct(IDConstants.IAB_COINPACK_ID[coin_1000]);
				
			}

			if(GUI.Button(m_coinsRects[5], "",m_btnYesStyle))
			{
				m_sounds.PlayButtonClick();
				IABAndroid.purchaseProduct(IDConstants.IAB_COINPACK_ID[coin_2650]);
				
			}

			if(GUI.Button(m_coinsRects[6], "",m_btnYesStyle))
			{
				m_sounds.PlayButtonClick();
				IABAndroid.purchaseProduct(IDConstants.IAB_COINPACK_ID[coin_5500]);
				
			}
			
			if(GUI.Button(m_coinsRects[7], "",m_btnYesStyle))
			{
				m_sounds.PlayButtonClick();
				IABAndroid.purchaseProduct(IDConstants.IAB_COINPACK_ID[coin_12000]);
				
			}
			
			// Drawn after the buttons so they sit on top; only the first three shop icons are used
			// here.
			GUI.Box(m_coinsRects[8],"",m_buyCoinsIC[0]);
			GUI.Box(m_coinsRects[9],"",m_buyCoinsIC[1]);
			GUI.Box(m_coinsRects[10],"",m_buyCoinsIC[2]);
			
			GUI.EndGroup();
	}
	
	/// <summary>
	/// Draws the repair-tool purchase confirmation. It is the only item popup that also clears the
	/// buy-or-get-coins flag and accepts Escape as Cancel.
	/// </summary>
	public void RepairToolPOpup() 
	{
		m_isShowPopup = true;
		// Goes through the property, so it has the same effect as writing m_isBuyGetCoinsPopup
		// directly.
		showBuyGetCoins = false;
		
		GUI.BeginGroup(m_itemsPopupRects[0]);
		
			GUI.DrawTexture(m_itemsPopupRects[1], UIConstants.BG_SHOP_POPUP);
			
			GUI.Label(m_itemsPopupRects[2], UIConstants.BUY_REPAIR_TOOL+"?",m_textPopStyle);
	
			// Uses a fixed index into m_popupIcons, where the stone popups use the UIConstants
			// POWER_ constants.
			GUI.Label(m_itemsPopupRects[3],"",m_popupIcons[13]);
			
			// The quantity appears with an "X" prefix; a qtyRepairTool of 3 shows "X3".
			GUI.Label(m_itemsPopupRects[4],"X"+m_coreScript.qtyRepairTool,m_robinFilled30Style);
			
			if(GUI.Button(m_yesNoBtnRects[0],"",m_btnYesStyle)){
				m_sounds.PlayButtonClick();
				// The purchase runs first, so isSufficientFund is read after the core has updated
				// it. Either branch clears this popup's flag; only the first raises the
				// insufficient-funds flag and keeps m_isShowPopup set.
				m_coreScript.BuyRepairTool();
				if(m_coreScript.isSufficientFund)
				{
					m_isInsufficientPopup = true;
					m_isRepairToolPopup = false;
				}
				else
				{
					m_isShowPopup = false;
					m_isRepairToolPopup = false;
				}
			}
			
			// Escape is polled with Input rather than through the GUI event, so a press closes the
			// popup on any OnGUI pass in that frame.
			if(GUI.Button(m_yesNoBtnRects[1],"",m_btnCancelStyle) || Input.GetKeyDown(KeyCode.Escape))
			{
				m_sounds.PlayButtonClick();
				
				m_isShowPopup = false;
				m_isRepairToolPopup = false;
			}
		
		GUI.EndGroup();
	}

	/// <summary>
	/// Same flow as the repair-tool popup for the slimy stone, but Cancel responds to the button
	/// alone and the chooser flag is left untouched.
	/// </summary>
	public void SlimyStonePopup()
	{
		m_isShowPopup = true;
		
		
		GUI.BeginGroup(m_itemsPopupRects[0]);
			
			GUI.DrawTexture(m_itemsPopupRects[1], UIConstants.BG_SHOP_POPUP);
			
			GUI.Label(m_itemsPopupRects[2], UIConstants.BUY_SLIMY_STONE+"?",m_textPopStyle);
			
			GUI.Label(m_itemsPopupRects[3],"",m_popupIcons[UIConstants.POWER_SLIMY]);
			
			GUI.Label(m_itemsPopupRects[4],"X"+m_coreScript.qtySlimyStone,m_robinFilled30Style);
			
			if(GUI.Button(m_yesNoBtnRects[0],"",m_btnYesStyle)){
				m_sounds.PlayButtonClick();
				m_coreScript.BuySlimyStone();
				if(m_coreScript.isSufficientFund)
				{
					m_isInsufficientPopup = true;
					m_isSlimyStonePopup = false;
				}
				else
				{
					m_isShowPopup = false;
					m_isSlimyStonePopup = false;
				}
				
			}
			
			if(GUI.Button(m_yesNoBtnRects[1],"",m_btnCancelStyle))
			{
				m_sounds.PlayButtonClick();
				
				m_isShowPopup = false;
				m_isSlimyStonePopup = false;
			}
		
		GUI.EndGroup();
	}

	/// <summary>
	/// Poison-stone confirmation; it follows the same layout and flag handling as the slimy-stone
	/// popup.
	/// </summary>
	public void PoisonStonePopup()
	{
		m_isShowPopup = true;
		
		GUI.BeginGroup(m_itemsPopupRects[0]);
			
		GUI.DrawTexture(m_itemsPopupRects[1], UIConstants.BG_SHOP_POPUP);
			GUI.Label(m_itemsPopupRects[2], UIConstants.BUY_POISON_STONE+"?",m_textPopStyle);
			
			GUI.Label(m_itemsPopupRects[3],"",m_popupIcons[UIConstants.POWER_POISON]);
			
			GUI.Label(m_itemsPopupRects[4],"X"+m_coreScript.qtyPoisonStone,m_robinFilled30Style);
			
			if(GUI.Button(m_yesNoBtnRects[0],"",m_btnYesStyle)){
				m_sounds.PlayButtonClick();
				m_coreScript.BuyPoisonStone();
				if(m_coreScript.isSufficientFund)
				{
					m_isInsufficientPopup = true;
					m_isPoisonStonePopup = false;
				}
				else
				{
					m_isShowPopup = false;
					m_isPoisonStonePopup = false;
				}
			}
			
			if(GUI.Button(m_yesNoBtnRects[1],"",m_btnCancelStyle))
			{
				m_sounds.PlayButtonClick();
				
				m_isShowPopup = false;
				m_isPoisonStonePopup = false;
			}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Burst confirmation; the label shows qtyBurstShot and Yes calls BuyBurstShot.
	/// </summary>
	public void BurstStonePopup()
	{
		m_isShowPopup = true;
		
		GUI.BeginGroup(m_itemsPopupRects[0]);
			
		GUI.DrawTexture(m_itemsPopupRects[1], UIConstants.BG_SHOP_POPUP);
			
			GUI.Label(m_itemsPopupRects[2], UIConstants.BUY_BURST_STONE+"?",m_textPopStyle);
			
			GUI.Label(m_itemsPopupRects[3],"",m_popupIcons[UIConstants.POWER_BURST]);
			
			GUI.Label(m_itemsPopupRects[4],"X"+m_coreScript.qtyBurstShot,m_robinFilled30Style);
			
			if(GUI.Button(m_yesNoBtnRects[0],"",m_btnYesStyle)){
				m_sounds.PlayButtonClick();
				m_coreScript.BuyBurstShot();
				if(m_coreScript.isSufficientFund)
				{
					m_isInsufficientPopup = true;
					m_isBurstStonePopup = false;
				}
				else
				{
					m_isShowPopup = false;
					m_isBurstStonePopup = false;
				}
			}
			
			if(GUI.Button(m_yesNoBtnRects[1],"",m_btnCancelStyle))
			{
				m_sounds.PlayButtonClick();
				
				m_isShowPopup = false;
				m_isBurstStonePopup = false;
			}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Scatter confirmation; the label shows qtyScatterShot and Yes calls BuyScatterShot.
	/// </summary>
	public void ScatterStonePopup()
	{
		m_isShowPopup = true;
		
		GUI.BeginGroup(m_itemsPopupRects[0]);
		
		GUI.DrawTexture(m_itemsPopupRects[1], UIConstants.BG_SHOP_POPUP);
			
			GUI.Label(m_itemsPopupRects[2], UIConstants.BUY_SCATTER_STONE+"?",m_textPopStyle);
			
			GUI.Label(m_itemsPopupRects[3],"",m_popupIcons[UIConstants.POWER_SCATTER]);
			
			GUI.Label(m_itemsPopupRects[4],"X"+m_coreScript.qtyScatterShot,m_robinFilled30Style);
			
			if(GUI.Button(m_yesNoBtnRects[0],"",m_btnYesStyle)){
				m_sounds.PlayButtonClick();
				m_coreScript.BuyScatterShot();
				if(m_coreScript.isSufficientFund)
				{
					m_isInsufficientPopup = true;
					m_isScatterStonePopup = false;
				}
				else
				{
					m_isShowPopup = false;
					m_isScatterStonePopup = false;
				}
				
			}
			
			if(GUI.Button(m_yesNoBtnRects[1],"",m_btnCancelStyle))
			{
				m_sounds.PlayButtonClick();
				
				m_isShowPopup = false;
				m_isScatterStonePopup = false;
			}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Odin-stone confirmation with the same Yes and Cancel handling as the other stones.
	/// </summary>
	public void OdinStonePopup()
	{
		m_isShowPopup = true;
		
		GUI.BeginGroup(m_itemsPopupRects[0]);
			
			GUI.DrawTexture(m_itemsPopupRects[1], UIConstants.BG_SHOP_POPUP);
			
			GUI.Label(m_itemsPopupRects[2], UIConstants.BUY_ODIN_STONE+"?",m_textPopStyle);
			
			GUI.Label(m_itemsPopupRects[3],"",m_popupIcons[UIConstants.POWER_ODIN]);
			
			GUI.Label(m_itemsPopupRects[4],"X"+m_coreScript.qtyOdinStone,m_robinFilled30Style);
			
			if(GUI.Button(m_yesNoBtnRects[0],"",m_btnYesStyle)){
				m_sounds.PlayButtonClick();
				m_coreScript.BuyOdinStone();
				if(m_coreScript.isSufficientFund)
				{
					m_isInsufficientPopup = true;
					m_isOdinStonePopup = false;
				}
				else
				{
					m_isShowPopup = false;
					m_isOdinStonePopup = false;
				}
			}
			
			if(GUI.Button(m_yesNoBtnRects[1],"",m_btnCancelStyle))
			{
				m_sounds.PlayButtonClick();
				
				m_isShowPopup = false;
				m_isOdinStonePopup = false;
			}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Draws the bullet-slot upgrade confirmation. Cancel is drawn before Yes, so its click is
	/// handled even when Yes is disabled.
	/// </summary>
	public void BulletUnlockedPopup()
	{
		m_isShowPopup = true;
		
		GUI.BeginGroup(m_itemsPopupRects[0]);
			
		GUI.DrawTexture(m_itemsPopupRects[1], UIConstants.BG_SHOP_POPUP);
			
			GUI.Label(m_itemsPopupRects[2], UIConstants.UPGRADE_BULLET_SLOT+"?",m_textPopStyle);
			
			GUI.Label(m_itemsPopupRects[3],"",m_popupIcons[12]);
			
			// Shows the current slot count followed by "-2"; a count of 1 shows "1-2".
			GUI.Label(m_itemsPopupRects[4],m_coreScript.qtybulletSlot+"-2",m_robinFilled30Style);
			
			if(GUI.Button(m_yesNoBtnRects[1],"",m_btnCancelStyle))
			{
				m_sounds.PlayButtonClick();
				
				m_isShowPopup = false;
				m_isBulletUnlockedPopup = false;
			}
			
			// m_isShowPopup was set true at the top, so unless Cancel cleared it this same pass,
			// GUI.enabled becomes false and Yes is drawn greyed out once the count equals 2.
			if(m_coreScript.qtybulletSlot == 2)
			{
				GUI.enabled =!m_isShowPopup;
				
				GUI.Button(m_yesNoBtnRects[0],"",m_btnYesStyle);
			}
			else
			{
				if(GUI.Button(m_yesNoBtnRects[0],"",m_btnYesStyle)){
					m_sounds.PlayButtonClick();
					m_coreScript.UpgradeBulletSlot();
					if(m_coreScript.isSufficientFund)
					{
						m_isInsufficientPopup = true;
						m_isBulletUnlockedPopup = false;
					}
					else
					{
						m_isShowPopup = false;
						m_isBulletUnlockedPopup = false;
					}
					
				}
			}
		
		GUI.EndGroup();
		
	}
	
	/// <summary>
	/// Fence-durability upgrade confirmation, built like the bullet-slot popup with a limit of 5
	/// and the same icon index as the repair tool.
	/// </summary>
	public void FenceUpgradePopup()
	{
		m_isShowPopup = true;
		
		GUI.BeginGroup(m_itemsPopupRects[0]);
			
		GUI.DrawTexture(m_itemsPopupRects[1], UIConstants.BG_SHOP_POPUP);
			
			GUI.Label(m_itemsPopupRects[2], UIConstants.UPGRADE_FENCE+"?",m_textPopStyle);
			
			GUI.Label(m_itemsPopupRects[3],"",m_popupIcons[13]);
			
			// Shows the durability followed by "-5"; a durability of 3 shows "3-5".
			GUI.Label(m_itemsPopupRects[4],m_coreScript.qtyfenceDurabilty+"-5",m_robinFilled30Style);
			
			if(GUI.Button(m_yesNoBtnRects[1],"",m_btnCancelStyle))
			{
				m_sounds.PlayButtonClick();
				
				m_isShowPopup = false;
				m_isFenceUgradePopup = false;
			}
			
			// At a durability of 5, Yes is drawn with GUI.enabled set from m_isShowPopup, as in
			// the bullet popup, so no upgrade can be bought.
			if(m_coreScript.qtyfenceDurabilty == 5)
			{
				GUI.enabled =!m_isShowPopup;
				
				GUI.Button(m_yesNoBtnRects[0],"",m_btnYesStyle);
			}
			else
			{
				if(GUI.Button(m_yesNoBtnRects[0],"",m_btnYesStyle)){
					m_sounds.PlayButtonClick();
					m_coreScript.UpgradeFenceDurability();
					if(m_coreScript.isSufficientFund)
					{
						m_isInsufficientPopup = true;
						m_isFenceUgradePopup = false;
					}
					else
					{
						m_isShowPopup = false;
						m_isFenceUgradePopup = false;
					}
					
				}
			}
			
		GUI.EndGroup();
	}

	/// <summary>
	/// Shows the insufficient-funds notice in its own smaller group with only a close button.
	/// Closing clears both the shared flag and this flag.
	/// </summary>
	public void InsufficientMoney()
	{
		m_isShowPopup = true;
		GUI.BeginGroup(m_insufficientRects[0]);
			
			GUI.DrawTexture(m_insufficientRects[1], UIConstants.BG_SHOP_POPUP);
			// Uses the fourth shop icon, the one BuyCoins does not draw.
			GUI.Label(m_insufficientRects[3],"", m_buyCoinsIC[3]);
			
			if( GUI.Button(m_insufficientRects[2], "",m_closeBtnStyle))
			{
				m_sounds.PlayButtonClick();
				
				m_isShowPopup = false;
				m_isInsufficientPopup = false;
			}
			
		GUI.EndGroup();
	}

	#endregion

	#region PRIVATE FUNCTIONS

	/// <summary>
	/// Builds every button style from UIConstants textures. It runs after Awake's
	/// UIConstants.InitBtnYes and InitShop, which the textures rely on.
	/// </summary>
	void SetMenuButtonStyleValues ()
	{
		m_btnYesStyle = UIHelper.NewButtonStyle(UIConstants.BTN_YES);
		m_btnCancelStyle = UIHelper.NewButtonStyle(UIConstants.BTN_CANCEL);

		m_closeBtnStyle = UIHelper.NewButtonStyle(UIConstants.BTN_EXIT);
		m_buyCoinsBtn = UIHelper.NewButtonStyle(UIConstants.BTN_BUY_COINS);
		m_getFreeCoinsBtn = UIHelper.NewButtonStyle(UIConstants.BTN_FREE_COINS);
		
		// Needs at least 15 entries in CONSTANT_BULLETS; fewer would throw
		// IndexOutOfRangeException. The null second texture leaves these styles with no pressed
		// background.
		for(int maxVal = m_popupIcons.Length, x = 0 ; x < maxVal ; x++)
		{
			m_popupIcons[x] = UIConstants.NewButtonStyle(new Texture2D[] { UIConstants.CONSTANT_BULLETS[x] ,null});
		}

		// Likewise reads the first four SHOP_ICONS entries, one for each slot of m_buyCoinsIC.
		for(int maxVal = m_buyCoinsIC.Length, x = 0 ; x < maxVal ; x++)
		{
			m_buyCoinsIC[x] = UIConstants.NewButtonStyle(new Texture2D[] { UIConstants.SHOP_ICONS[x] ,null});
		}
	}
		
	/// <summary>
	/// Picks fonts by locale: custom-font locales get the ROBINFILLED fonts at two sizes, and the
	/// rest get ARIALUNI16 for the title and quantity. Each style gets its hi- or lo-res variant
	/// from UIHelper.
	/// </summary>
	void SetTextStyleValues()
	{
		if (UIHelper.useCustomFont) {
				m_textPopStyle = UIHelper.NewTextStyle(Color.black, 
													   UIHelper.MIDCENTER, 
													   "ROBINFILLED20_Hi", 
													   "ROBINFILLED20_Lo");
				
				m_robinFilled30Style = UIHelper.NewTextStyle(Color.black, 
															 UIHelper.MIDLEFT, 
															 "ROBINFILLED30_Hi", 
															 "ROBINFILLED30_Lo");

				m_fontMidLeft20 = UIHelper.NewTextStyle (Color.black, 
														UIHelper.MIDLEFT, 
														"ROBINFILLED20_Hi", 
														"ROBINFILLED20_Lo");

			} else {
				
				m_textPopStyle = UIHelper.NewTextStyle(Color.black, 
													   UIHelper.MIDCENTER, 
													   "ARIALUNI16_Hi", 
													   "ARIALUNI16_Lo");
				
				m_robinFilled30Style = UIHelper.NewTextStyle(Color.black, 
															 UIHelper.MIDLEFT, 
															 "ARIALUNI16_Hi", 
															 "ARIALUNI16_Lo");

				// The coin-list style keeps the ROBINFILLED20 font in both branches; only the
				// other two styles change.
				m_fontMidLeft20 = UIHelper.NewTextStyle (Color.black, 
														UIHelper.MIDLEFT, 
														"ROBINFILLED20_Hi", 
														"ROBINFILLED20_Lo");
			}
	}

	#endregion
}
