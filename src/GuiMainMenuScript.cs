/*
 * Runs the main menu screen with Unity's immediate-mode GUI. Awake makes sure the plugin, music
 * and sound holder objects exist, loads saved stats and settings, asks for virtual goods and works
 * out every button rectangle by scaling the base layout to the current screen. Start sets up
 * billing and offers and builds the button styles that MenuButtons draws with. Each OnGUI pass
 * draws the background, the bobbing chicken, the fence, the buttons, any open popup and then the
 * blinking title, while LateUpdate polls for virtual goods. Buttons either load another scene or
 * set flags on the PopUpMainScript component, and OnGUI reads those flags to pick which popup to
 * draw.
 */
using UnityEngine;

public class GuiMainMenuScript : MonoBehaviour {

	//	CONSTANTS
	private const int GET_COINS = 0;
	/// <summary>
	/// Together with GET_COINS these nine indices fill slots 0 to 8 of m_menuRects; the style each
	/// button uses is chosen by its own literal index into m_btnStyle, not by these constants.
	/// </summary>
	private const int EXIT = 1;
	private const int PLAY = 2; 
	private const int SHOP = 3;
	private const int SETTINGS = 4;
	private const int BUY_FULLVERSION = 5;
	private const int MORE_APPS = 6;
	private const int FEEDBACK = 7;
	private const int VERSION = 8;
	
	private Rect m_rectBg;
	private Rect m_fenceRect;
	private Rect m_chickenRect;
	
	private Rect m_glowEffectRect;
	
	private Rect[] m_menuRects = new Rect[9];
	
	private uint m_getVGRequestID;
	/// <summary>
	/// Holds the chicken's resting y so OnGUI can add the bob offset to a fixed base instead of
	/// adding to the value it changed the frame before.
	/// </summary>
	private float m_chickenYRect;
	
	/// <summary>
	/// Screen size divided by the base design size; the buffer values are the same ratios times
	/// UIConstants.BUFFER and scale positions given in buffer units.
	/// </summary>
	private float m_normRatioX;
	private float m_normRatioY;
	private float m_bufferX;
	private float m_bufferY;
	
	private GameCoreScript m_coreScript;
	private OptionsSettings m_optionsSettings;
	private MusicScript m_music;
	private SoundsScript m_sounds;
	private PopUpMainScript m_mainMenuPopUp;
	
	private bool m_isBlinking = true;
	/// <summary>
	/// OnGUI overwrites only the alpha of this colour, so the other channels keep the values they
	/// had when the field was set.
	/// </summary>
	public Color title_blink = GUI.color;
	
	/// <summary>
	/// Seven styles, built in Start from the normal and hit textures at the same index in the
	/// BTNS_MAINMENU arrays.
	/// </summary>
	private GUIStyle[] m_btnStyle = new GUIStyle[7];
	
	
	private void Awake()
	{
		// Time.time, which drives the chicken bob and the title blink, only advances while
		// timeScale is not zero.
		Time.timeScale = 1.0f;
		
		// Each plugin prefab is loaded from Resources and instantiated only when GameObject.Find
		// finds no active object with the given name.
		if( !GameObject.Find("TapjoyAndroidManager") )
			Instantiate( Resources.Load("Prefabs/Plugins/TapjoyAndroidManager") );
		
		if( !GameObject.Find("TapjoyAndroidEventListener") )
			Instantiate( Resources.Load("Prefabs/Plugins/TapjoyAndroidEventListener") );
		
		if( !GameObject.Find("IABAndroidManager") )
			Instantiate( Resources.Load("Prefabs/Plugins/IABAndroidManager") );
		
		if( !GameObject.Find("IABAndroidEventListener") )
			Instantiate( Resources.Load("Prefabs/Plugins/IABAndroidEventListener") );
		
		if( !GameObject.Find("FlurryManager"))
			Instantiate( Resources.Load("Prefabs/Plugins/FlurryManager") );
		
		if( !GameObject.Find("EtceteraAndroidEventListener"))
			Instantiate( Resources.Load("Prefabs/Plugins/EtceteraAndroidEventListener") );
		
		if( !GameObject.Find("EtceteraAndroidManager"))
			Instantiate( Resources.Load("Prefabs/Plugins/EtceteraAndroidManager") );
			
		// Stats must be loaded here because Start and MenuButtons read isFull, chapter and
		// waveCount.
		m_coreScript 		= GameCoreScript.GetInstance();
		m_coreScript.LoadStats();
		
		m_optionsSettings 	= OptionsSettings.GetInstance();
		m_optionsSettings.LoadSettings();
		
		FlurryManager.InitFlurry();
			
		// LateUpdate passes this same ID to LoadVirtualGoods, so the request and the polling
		// always refer to the same value.
		m_getVGRequestID 	= 2208609007;
		EvtarelExt.WebRequests.GetVirtualGoods( m_getVGRequestID, 65537 );
		
		// Holders are looked up by the "(Clone)" name Unity gives to instantiated copies, so a
		// holder that is already present is reused, and the lookups below depend on one of each
		// existing.
		if(!GameObject.Find("MusicHolder(Clone)"))
			Instantiate(Resources.Load("Prefabs/Sounds/MusicHolder"), Camera.main.transform.position, Camera.main.transform.rotation);
		
		if(!GameObject.Find("SoundHolder(Clone)"))
			Instantiate(Resources.Load("Prefabs/Sounds/SoundHolder"), Camera.main.transform.position, Camera.main.transform.rotation);
		
		m_music 			= GameObject.Find("MusicHolder(Clone)").GetComponent(typeof(MusicScript)) as MusicScript;
		m_sounds			= GameObject.Find("SoundHolder(Clone)").GetComponent(typeof(SoundsScript)) as SoundsScript;
		// Added at run time; its show flags are set by MenuButtons and read by OnGUI.
		m_mainMenuPopUp 	= gameObject.AddComponent(typeof(PopUpMainScript)) as PopUpMainScript;
		
		TapjoyAndroid.init("YOUR_TAPJOY_APP_ID",  "YOUR_TAPJOY_SECRET_KEY", true);
		
		// The menu music is started first, and then the saved mute setting decides whether it is
		// turned off or on.
		m_music.PlayBGMMenu();
		if( m_optionsSettings.muteBgm == true )
			m_music.MusicOff();
		else
			m_music.MusicOn();
		
		
		m_normRatioX = (float)Screen.width / UIConstants.BASE_WIDTH;
		m_normRatioY = (float)Screen.height / UIConstants.BASE_HEIGHT;
		m_bufferX = UIConstants.BUFFER * m_normRatioX;
		m_bufferY = UIConstants.BUFFER * m_normRatioY;
		
		m_rectBg = new Rect(0, 0, Screen.width, Screen.height);
		// The fence y is given in buffer units and its height in plain scaled pixels.
		m_fenceRect = new Rect(0, 50 * m_bufferY , Screen.width, 624 * m_normRatioY);
		
		// The chicken's first y is saved so the bob in OnGUI always moves around this same point.
		m_chickenRect = GeneratedRect(35, 100, 220, 271);
		m_chickenYRect = m_chickenRect.y;
		
		//	Glow effect
		m_glowEffectRect = GeneratedRect( 15.5f, 0, 373, 272 );
		
		//	Exit
		m_menuRects[EXIT].x      = Screen.width - (55 * m_normRatioX);
		// Exit is tied to the right edge: its x above is the screen width minus 55 scaled units
		// and its width is 54, which leaves one unit of margin.
		m_menuRects[EXIT].y      = 1 * m_bufferY;
		m_menuRects[EXIT].width  = 54 * m_normRatioX;
		m_menuRects[EXIT].height = 58 * m_normRatioY;
		
		//play
		m_menuRects[PLAY] = GeneratedRect( 3, 85, 135, 71 );
				
		//Shop
		m_menuRects[SHOP] = GeneratedRect( 3, 105, 135, 71 );
				
		//	Settings
		m_menuRects[SETTINGS] = GeneratedRect( 3, 126, 135, 71 );
				
		//	TapJoy getTokens
		m_menuRects[GET_COINS].x 		= Screen.width - (105 * m_normRatioX);
		// The right-column buttons share x and size and step down by 25 buffer units each: 103,
		// 128 and 153.
		m_menuRects[GET_COINS].y 		= 103 * m_bufferY;
		m_menuRects[GET_COINS].width 	= 100 * m_normRatioX;
		m_menuRects[GET_COINS].height= 101 * m_normRatioY;
		
		//	More Apps
		m_menuRects[MORE_APPS].x 		= Screen.width - (105 * m_normRatioX);
		m_menuRects[MORE_APPS].y 		= 128 * m_bufferY;
		m_menuRects[MORE_APPS].width 	= 100 * m_normRatioX;
		m_menuRects[MORE_APPS].height	= 101 * m_normRatioY;
		
		//	Buy FullVersion
		m_menuRects[BUY_FULLVERSION].x = Screen.width - (105 * m_normRatioX);
		m_menuRects[BUY_FULLVERSION].y = 153 * m_bufferY;
		m_menuRects[BUY_FULLVERSION].width = 100 * m_normRatioX;
		m_menuRects[BUY_FULLVERSION].height = 101 * m_normRatioY;
		

		
		//	Feedback
		m_menuRects[FEEDBACK] = GeneratedRect( 9, 153, 134, 70 );
		
		//	Version
		m_menuRects[VERSION] = GeneratedRect( 1, 170, 250, 60 );
		
		// Runs in Awake, before Start reads the UIConstants.BTNS_MAINMENU arrays.
		UIConstants.InitMainMenu();
		
		NetworkConnection.CheckConnection();
		
		// Ads are shown only when the game is not the full version and a network connection was
		// found.
		if(!m_coreScript.isFull)
		{
			if(NetworkConnection.isConnected)
			{
				EvtarelExt.Ads.DisplayAds();
				EvtarelExt.Ads.ChangeAdsPos(80);
			}
		}
		
	}
	
	// Use this for initialization
	private void Start () {
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		IABAndroid.init(key);
		IABAndroid.startCheckBillingAvailableRequest();

		// Tapjoy is set up again only when no featured app has loaded and the game is not full;
		// the featured app is then shown only once the loaded flag is true.
		if( TapjoyAndroidManager.s_isfeaturedAppDidLoad == false && m_coreScript.isFull == false )
			TapjoyAndroid.init ("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", true);
			
		TapjoyAndroid.getTapPoints();
	
		if (m_coreScript.isFull == false && TapjoyAndroidManager.s_isfeaturedAppDidLoad == true)
			TapjoyAndroid.showFeaturedApp();
		
		// Styles are built in Start, which runs before the first OnGUI that uses them.
		SetMenuButtonStyleValues();
	}
	
		
	/// <summary>
	/// Called every frame, so while connected LoadVirtualGoods is polled each frame with the
	/// request ID from Awake.
	/// </summary>
	private void LateUpdate()
	{
		//	TapJoy currency stuffs
		if( NetworkConnection.isConnected == true )
			m_coreScript.LoadVirtualGoods(m_getVGRequestID);
	}
	
	private void OnGUI()
	{
		// Drawing order sets the layering: background, chicken, fence, buttons, popups and finally
		// the title.
		GUI.DrawTexture( m_rectBg, UIConstants.BG_MAINMENU);
		GUI.DrawTexture( m_chickenRect, UIConstants.IMG_CHICKEN);
		// PingPong(Time.time * 5, 5) moves between 0 and 5 pixels, for example at Time.time 1.5
		// the input is 7.5 and the result is 5 - 2.5 = 2.5. The new y applies to the next draw.
		m_chickenRect.y = m_chickenYRect + Mathf.PingPong( Time.time * 5, 5 );
		GUI.DrawTexture( m_fenceRect, UIConstants.BG_FENCE );
			
		MenuButtons();

		// MenuButtons leaves GUI.enabled false while a popup is open, so it is set back to true
		// here so the popups can take input.
		GUI.enabled = true;

    	m_mainMenuPopUp.DownloadPopup();
		m_mainMenuPopUp.RatePopUp();
		if( m_mainMenuPopUp.showQuit == true)	m_mainMenuPopUp.QuitPopup();
		if( m_mainMenuPopUp.showPlay == true || (m_mainMenuPopUp.showPlay == true && Input.GetKeyDown(KeyCode.Escape) ) ) m_mainMenuPopUp.PlayPopup();
		if( m_mainMenuPopUp.showRestart == true || (m_mainMenuPopUp.showRestart == true && Input.GetKeyDown(KeyCode.Escape)) ) m_mainMenuPopUp.RestartGame();
		if( m_mainMenuPopUp.showBuyFullGame == true || (m_mainMenuPopUp.showBuyFullGame == true && Input.GetKeyDown(KeyCode.Escape)) ) m_mainMenuPopUp.GetFullVersionPopup();
	
		// The plain title is always drawn, and the glow is drawn over it with an alpha of sin(5t),
		// which repeats about every 1.26 seconds.
		GUI.DrawTexture(m_glowEffectRect, UIConstants.TITLE_NORMAL);
		if( m_isBlinking == true )
		{
			title_blink.a = Mathf.Sin( Time.time * 5 );
			GUI.color = title_blink;
			GUI.DrawTexture(m_glowEffectRect, UIConstants.TITLE_GLOW_EFFECT);
		}
	}
	
	
	
	/// <summary>
	/// Left and top are given in buffer units and width and height in base pixels, for example (3,
	/// 85, 135, 71) becomes x = 3 × bufferX and width = 135 × normRatioX.
	/// </summary>
	private Rect GeneratedRect( float p_left, float p_top, float p_width, float p_height )
	{
		Rect rect = new Rect();
		rect.x 		= p_left * m_bufferX;
		rect.y 		= p_top * m_bufferY;
		rect.width 	= p_width * m_normRatioX;
		rect.height = p_height * m_normRatioY;
		
		return rect;
	}

	
	//	Main methods *************************
	private void MenuButtons()
	{
		// Every menu button is disabled while any popup is showing, and the Escape check below
		// also tests GUI.enabled so Escape is ignored then.
		GUI.enabled = !m_mainMenuPopUp.showPopUp;
		
		//	TapJoy GetCoins
		if( GUI.Button( m_menuRects[GET_COINS], string.Empty, m_btnStyle[4] ) )
		{
			m_sounds.PlayButtonClick();
			TapjoyAndroid.showOffers();
		}
		
		if( GUI.Button( m_menuRects[MORE_APPS], string.Empty, m_btnStyle[5] ) )
		{
			m_sounds.PlayButtonClick();
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Evtarel+Games");
		}
		
		//	Exit
		if( GUI.Button( m_menuRects[EXIT], string.Empty, m_btnStyle[0] ) || (GUI.enabled && Input.GetKeyDown(KeyCode.Escape)) )
		{
			// Exit does not quit straight away; it only raises the quit popup, which OnGUI then
			// draws.
			m_sounds.PlayButtonClick();
			m_mainMenuPopUp.showQuit = true;
		}
		
		// Play
		if( GUI.Button( m_menuRects[PLAY], string.Empty, m_btnStyle[1] ) )
		{		
			m_sounds.PlayButtonClick();
			// Saved progress (a chapter or wave above zero) opens the play popup, while a fresh
			// game goes straight to the tutorial scene.
			if( m_coreScript.chapter > 0 || m_coreScript.waveCount > 0 )
				m_mainMenuPopUp.showPlay = true;
			else
				Application.LoadLevel("GuiTutorialScene");
		}
		
		//  Shop
		if( GUI.Button( m_menuRects[SHOP], string.Empty, m_btnStyle[2] ) )
		{
			m_sounds.PlayButtonClick();
			FlurryManager.FlurryStoreEvent();
			Application.LoadLevel("ShopScene");
		}
		
		//	Buy FullVersion
		if( !m_coreScript.isFull &&  GUI.Button( m_menuRects[BUY_FULLVERSION], string.Empty, m_btnStyle[6] ) )
		{
			// This button is drawn only for the non-full version, because the isFull check
			// short-circuits before GUI.Button.
			m_sounds.PlayButtonClick();
			m_mainMenuPopUp.showBuyFullGame = true;
		}
		
		
		//	Settings
		if( GUI.Button( m_menuRects[SETTINGS], string.Empty, m_btnStyle[3] ) )
		{
			Application.LoadLevel("OptionsScene");
			m_sounds.PlayButtonClick();
		}
	}
	
	private void SetMenuButtonStyleValues()
	{
		// Index i picks both the style slot and the normal/hit texture pair, so both texture
		// arrays need at least seven entries.
		for( int i = 0, length = m_btnStyle.Length; i < length; i++ )
			m_btnStyle[i] = UIConstants.NewButtonStyle(new Texture2D[2]{UIConstants.BTNS_MAINMENU_NORMAL[i], UIConstants.BTNS_MAINMENU_HIT[i]});
	}
}
