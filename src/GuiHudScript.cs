// Every Gui that appears in the GameScene 
// it calls the popup scripts for its necessary interface 

using UnityEngine;

/// <summary>
/// HUD for the game scene. It owns pausing through Time.timeScale and draws each popup that
/// PopUpHudScript flags as active.
/// </summary>
public class GuiHudScript : MonoBehaviour {	
	
	// count downs constants //
	private const int PAUSE 		= 0;
	
	// count downs constants //
	private const int TIMER 		= 1;	
	
	// gui attachment constants //
	private const int BAG_ICON		= 2;
	
	private Rect[] m_rectCountDown = new Rect[4];
	private Rect[] m_hudRects      = new Rect[3];
	private Rect[] m_scoreRects    = new Rect[3];
	private Rect[] m_waveRects     = new Rect[3];
	private Rect[] m_comboRects    = new Rect[3];
	
	private Rect[] m_comboEffectsRects = new Rect[4];
	
	/// <summary>
	/// The sizes must not exceed the lengths of the BTNS_HUD and CONSTANT_BULLETS texture arrays,
	/// because the style loops index both by the same i.
	/// </summary>
	private GUIStyle[] m_btnStyle 	  = new GUIStyle[4];
	private GUIStyle[] m_bulletStyle  = new GUIStyle[13];	
	private GUIStyle[] m_btnSelect    = new GUIStyle[13];
	
	private GUIStyle   m_scoreComboTextStyles;
	private GUIStyle   m_comboStyle;
	
	public Color title_blink = GUI.color;
	
	private bool m_countDownPopUp, m_enableGui, m_fromLoading ;

	// Store xy values //
	private float m_normRatioX, m_normRatioY;
	private float m_bufferX, m_bufferY;
	
	private SoundsScript 	 	m_sounds;
	private OptionsSettings  	m_optionsSettings;
	private InGameBGMScript   	m_inGameBGM;
	private GameCoreScript  	m_coreScript;
	private GuiOptionsScript    m_settings;
	private PopUpHudScript  	m_hudPopUp;
	private LoadingScript	    m_loadingScript;
	private MusicScript			m_music;
	
	//\\ ************************************************** ** \\\\
	//\\			Loaded and initialize scripts               \\\\
	//\\ ************************************************** ** \\\\ 	
	private void Awake() 
	{	
		// Get reference of music for pausing its BGM //
		m_music = GameObject.Find ("MusicHolder(Clone)").GetComponent (typeof(MusicScript)) as MusicScript;
		// Menu music is silenced on entry so it does not overlap the in-game BGM holder.
		m_music.MusicOff ();
		
		m_optionsSettings = OptionsSettings.GetInstance ();
		m_optionsSettings.LoadSettings ();
		
		if(!GameObject.Find ("SoundHolder(Clone)")) {	
			Instantiate(Resources.Load("Prefabs/Sounds/SoundHolder"), Camera.main.transform.position, Quaternion.identity);	
		} 	
		
		if(!GameObject.Find ("InGameBGHolder(Clone)")) {	
			Instantiate(Resources.Load("Prefabs/Sounds/InGameBGHolder"), Camera.main.transform.position, Quaternion.identity);	
		}
		
		if(!GameObject.Find ("GameSfxHolder(Clone)")) {	
			Instantiate(Resources.Load("Prefabs/Sounds/GameSfxHolder"), Camera.main.transform.position, Quaternion.identity);	
		}
		
		m_sounds 	  = GameObject.Find ("SoundHolder(Clone)").GetComponent 	  (typeof(SoundsScript))  	  as SoundsScript;
		m_inGameBGM   = GameObject.Find ("InGameBGHolder(Clone)").GetComponent  (typeof(InGameBGMScript))	  as InGameBGMScript;		
		// The popup component is added at runtime, so each entry into the scene gets a fresh one
		// with its flags at their defaults.
		m_hudPopUp 	  = gameObject.AddComponent (typeof(PopUpHudScript)) as PopUpHudScript;	
		
		// Note the inverted mapping: muteBgm true calls MusicOn here.
		if(m_optionsSettings.muteBgm) {
			m_inGameBGM.MusicOn();
		} else {
			m_inGameBGM.MusicOff();
		}
		
		m_coreScript = GameCoreScript.GetInstance();
			
		// Use this to gauge offset space based on devices screen size //
		m_normRatioX = (float) Screen.width  / UIConstants.BASE_WIDTH;
		m_normRatioY = (float) Screen.height / UIConstants.BASE_HEIGHT;
		
		m_bufferX = UIConstants.BUFFER*m_normRatioX;
		m_bufferY = UIConstants.BUFFER*m_normRatioY;
		
		// The pause button is anchored from the right edge: 75 scaled units in from it and 70
		// units wide, leaving a 5-unit margin.
		m_hudRects[PAUSE] 	= new Rect( (Screen.width - (75 * m_normRatioX)), 3*m_bufferY,   70*m_normRatioX,    70*m_normRatioY);	
		m_hudRects[TIMER] 	= GeneratedRect(200,   3,   125,   20);
		m_hudRects[BAG_ICON]	= new Rect( Screen.width - (110 * m_normRatioX), 165*m_bufferY, 100*m_normRatioX, 100*m_normRatioY);
		
		// Every countdown frame shares the same origin (40,75 in buffer units, i.e. 160,300 design
		// pixels) and differs only in size.
		float x = 40;
		float y = 75;		
		
		m_rectCountDown[0] = GeneratedRect(x, y, 129, 183);
		m_rectCountDown[1] = GeneratedRect(x, y, 141, 199);
		m_rectCountDown[2] = GeneratedRect(x, y, 176, 193);
		m_rectCountDown[3] = GeneratedRect(x, y, 128, 128);		
		
		// Index 0 is the group rectangle in screen space; indices 1 and 2 are relative to that
		// group, which is why they start near zero.
		m_scoreRects[0]    = GeneratedRect( 3,  2,   170, 40);	
		m_scoreRects[1]    = GeneratedRect( 0,  0,   170, 40);	
		m_scoreRects[2]    = GeneratedRect( 2,  0,   165, 40);
		
		m_comboRects[0]    = GeneratedRect( 3,  13,   170, 40);	
		m_comboRects[1]    = GeneratedRect( 0,  0,    170, 40);	
		m_comboRects[2]    = GeneratedRect( 2,  0,    165, 40);
		
		m_waveRects[0]     = GeneratedRect( 3,  24,  170, 40);	
		m_waveRects[1]     = GeneratedRect( 0,  0,   170, 40);	
		m_waveRects[2]     = GeneratedRect( 2,  0,   165, 40);
		
		m_comboEffectsRects[0] = GeneratedRect( 5,  58,  170, 40);	
		m_comboEffectsRects[1] = GeneratedRect( 25,  0,  100, 40);	
		m_comboEffectsRects[2] = GeneratedRect( 2,   0,  200, 40);
		m_comboEffectsRects[3] = GeneratedRect( 0,   0,  170, 40);
		
		// Assets from the previous scene are freed before the HUD textures are loaded.
		Resources.UnloadUnusedAssets();
		UIConstants.InitHud();
		
		NetworkConnection.CheckConnection ();
		
		// If game is not full //
		if(!m_coreScript.isFull && NetworkConnection.isConnected) {		
			// Invoke Ads //
			EvtarelExt.Ads.UndisplayAds ();
		}
	}

	//\\ ************************************************** ** \\\\
	//\\			Initialize values                          \\\\
	//\\ ************************************************** ** \\\\ 	
	private void Start() 
	{
		// The enemy preview opens first and the game stays paused until it is dismissed.
		m_hudPopUp.showEnemyPreview = true;		
		// So that player cant play while the popup is active //
		Pause();		
		m_enableGui 	   = true;
		
		m_settings = GetComponent (typeof(GuiOptionsScript)) as GuiOptionsScript;
		// The options component is reused if it is already attached; otherwise it is added and
		// then kept disabled until needed.
		m_settings = m_settings ?? gameObject.AddComponent (typeof(GuiOptionsScript)) as GuiOptionsScript;
		
		m_settings.enabled = false;
		// Set the buttons //
		SetHudButtonStyleValues();
		// Set countdown style values //
		m_hudPopUp.SetCountDownStyle();
		// Set text style values //
		SetTextStyleValues();

		// Get reference of music for pausing its BGM //
		m_music = GameObject.Find ("MusicHolder(Clone)").GetComponent (typeof(MusicScript)) as MusicScript;
	}
	
	//\\ ************************************************** ** \\\\
	//\\			Updates, contain updating guis per frame   \\\\
	//\\ ************************************************** ** \\\\ 	
	private void Update() 
	{		
		// This runs in Update rather than OnGUI so the countdown ticks once per frame.
		// Time.deltaTime is scaled, so the countdown stands still while timeScale is 0; the
		// setup screen sets it to 1 before starting the countdown.
		PauseTimer ();		
	}	
	
	//\\ ************************************************** ** \\\\
	//\\			Gui graphic processing                     \\\\
	//\\ ************************************************** ** \\\\ 	
	private void OnGUI() 
	{
		// Update score always //
		ShowScore ();
		m_hudPopUp.ShowEquipped();
				
		// disable gui when the countdown popup appears //		
		GUI.enabled = m_enableGui ; 		
		// If player lose the game //		
		if(m_coreScript.waveState == Constants.END_WAVE) {				
			m_hudPopUp.ShowResultScreen();		
		}		
		
		// disable gui when the menus appear //
		GUI.enabled = m_enableGui ; 		
		// Disable pause button when pause menu appears //
		GUI.enabled = !m_hudPopUp.showPauseMenu; 	
		
		// If the pause button is clicked or escape is pressed on android device and only when player is still not on the result screen // 
		if((GUI.Button(m_hudRects[PAUSE], string.Empty , m_btnStyle[0]) && m_coreScript.state == Constants.STATE_RUNNING) 
			|| (Input.GetKeyDown (KeyCode.Escape) && m_coreScript.waveState != Constants.END_WAVE)) {
			// Enable the clicking of gui //
			m_enableGui 		 = true;			
			Pause();			
			m_hudPopUp.showPauseMenu = true; // popup are on top of the stack //				
			m_sounds.PlayButtonClick();
		}
		// The countdown and popups below are disabled while the inventory is open.
		GUI.enabled = !m_hudPopUp.showInventory;
		
		// Check that the countdown is still active //
		if(m_hudPopUp.showCountdown) 
			m_hudPopUp.ShowCountDown();		
				
		FunctionsFromPopup();
		
		// The floating combo appears only during play and only while a combo is running.
		if(m_coreScript.waveState != Constants.END_WAVE && (PlayerStatsScript.COMBO != 0)) {
			ShowComboEffect();	
		}
	}
	
	//\\ ************************************************** ** \\\\
	//\\  Execute the popup by checking the value of the      \\\\
	//\\  execute popups bool                                 \\\\
	//\\ ************************************************** ** \\\\ 	
	private void FunctionsFromPopup() 
	{
		if(m_hudPopUp.showEnemyPreview) {
			m_hudPopUp.ShowEnemyPreview(); 
			GUI.enabled = !m_hudPopUp.showResults; // only when results are not shown //
		}
		
		if(m_hudPopUp.showResults) {
			m_hudPopUp.ShowResultScreen();
		} 	
		
		if(m_hudPopUp.showMainMenuConfirmation) {
			m_hudPopUp.MainMenuConfirmation();	
		}
											
		if(m_hudPopUp.showChooseBullets) {
			m_hudPopUp.ShowBullets();
		}
		
		if(m_hudPopUp.showPauseMenu) {
			m_hudPopUp.ShowPauseMenu();
		}
		
		if(m_hudPopUp.showClassic) {
			m_hudPopUp.ShowClassic();
		}
		
		if(m_hudPopUp.showFlaming) {
			m_hudPopUp.ShowFlamingChicken();
		}		
		
		if(m_hudPopUp.showColdCut) {
			m_hudPopUp.ShowColdCut();
		}
		
		if(m_hudPopUp.showZappy) {
			m_hudPopUp.ShowZappy();
		}
		
		if(m_hudPopUp.showHardRoasted) {
			m_hudPopUp.ShowHardRoasted();
		}
		
		if(m_hudPopUp.showZombie) {
			m_hudPopUp.ShowZombie();
		}
		
		if(m_hudPopUp.showMummy) {
			m_hudPopUp.ShowMummy();
		}
				
		if(m_hudPopUp.showBoxer) {
			m_hudPopUp.ShowBoxer();
		}
		
		if(m_hudPopUp.showMad) {
			m_hudPopUp.ShowMad();
		}
		
		if(m_hudPopUp.showPsycho) {
			m_hudPopUp.ShowPsycho();
		}
		
		if(m_hudPopUp.showGiantMad) {
			m_hudPopUp.ShowGiantMad();
		}
		
		if(m_hudPopUp.showGiantFearless) {
			m_hudPopUp.ShowGiantFearless();
		}
	}
	
	//\\ ************************************************** ** \\\\
	//\\    Invoked when the application is paused.           \\\\
	//\\ ************************************************** ** \\\\ 
	private void OnApplicationPause () {
		// Pausing here and on focus changes is skipped on the result screen so it cannot be
		// covered by the pause menu. Both events fire on leaving and on returning, so either one
		// is enough to pause.
		if(m_coreScript.waveState != Constants.END_WAVE) {
			m_hudPopUp.showPauseMenu   = true;		
			Pause();
		}
	}

	//\\ When user returns to the game from home, or   \\\\
	//\\ switched to other app //
	private void OnApplicationFocus () {
		if(m_coreScript.waveState != Constants.END_WAVE) {
			m_hudPopUp.showPauseMenu   = true;		
			Pause();
		}
	}

	//\\ ************************************************** ** \\\\
	//\\         Generated size of rect based on screen      \\\\
	//\\ ************************************************** ** \\\\ 	
	private Rect GeneratedRect(float p_left, float p_top, float p_width, float p_height ) 
	{
		// Position is scaled by the buffer (4x ratio) but size only by the ratio, so
		// GeneratedRect(3, 2, 170, 40) on a 480x800 screen gives (12, 8, 170, 40).
		return new Rect( p_left * m_bufferX, p_top * m_bufferY, p_width * m_normRatioX, p_height * m_normRatioY);
	}
	
	//\\ ************************************************** ** \\\\
	//\\        					Updating Combo             \\\\
	//\\ ************************************************** ** \\\\
	private void ShowCombo() 
	{
		GUI.BeginGroup(m_comboRects[0], string.Empty);	
		GUI.DrawTexture(m_comboRects[1], UIConstants.SCORES_BG);
		GUI.Label(m_comboRects[2], UIConstants.COMBO + PlayerStatsScript.COMBO, m_scoreComboTextStyles);
		GUI.EndGroup();	
	}
	
	//\\ ************************************************** ** \\\\
	//\\        					Updating ComboEffect       \\\\
	//\\ ************************************************** ** \\\\
	private void ShowComboEffect() 
	{	
		GUI.BeginGroup(m_comboEffectsRects[0]);
		GUI.Label(m_comboEffectsRects[2], UIConstants.COMBO + PlayerStatsScript.COMBO, m_comboStyle);	
		GUI.EndGroup();	
	}
	
	//\\ ************************************************** ** \\\\
	//\\                     Updating Score                 \\\\
	//\\ ************************************************** ** \\\\
	public void ShowScore()
	{
		GUI.BeginGroup(m_scoreRects[0], string.Empty);	
		GUI.DrawTexture(m_scoreRects[1], UIConstants.SCORES_BG);
		GUI.Label(m_scoreRects[2], UIConstants.SCORE + " " + PlayerStatsScript.SCORE, m_scoreComboTextStyles);
		GUI.EndGroup();	
	}
	
	//\\ ************************************************** ** \\\\
	//\\                   Setting the Gui Item Styles      \\\\
	//\\ ************************************************** ** \\\\
	private void SetHudButtonStyleValues() 
	{		
		for (int i = 0, _length = m_btnStyle.Length; i < _length; i++) {
			m_btnStyle[i] = UIConstants.NewButtonStyle(new Texture2D[] { 
				UIConstants.BTNS_HUD_NORMAL[i], 
				UIConstants.BTNS_HUD_HIT[i]
			});	 
		}
		
		
		// Each bullet slot gets a select style and a bullet style, with no texture for the pressed
		// state.
		for (int i = 0, _length = m_bulletStyle.Length; i < _length; i++) {		
			m_btnSelect[i] = UIHelper.NewButtonStyle( 
				UIConstants.SELECT_STATE 
			);	
			
			m_bulletStyle[i] = UIHelper.NewButtonStyle(new Texture2D[] { 
				UIConstants.CONSTANT_BULLETS[i], 
				null
			});			
		}
	}

	//\\ ************************************************** ** \\\\
	//\\                  Timer for stopping the pausing game  \\\\
	//\\ ************************************************** ** \\\\
	private void PauseTimer () {
		
		// A pause countdown resumes play once it drops below 1 second rather than at 0, so a
		// pauseTime of 3 yields roughly 2 seconds of wait.
		if(m_coreScript.pauseTime > 0) {
			m_coreScript.pauseTime -= Time.deltaTime;
			
			if(m_coreScript.pauseTime < 1) {
				Time.timeScale = 1.0f;	
				m_coreScript.state 		= Constants.STATE_RUNNING;				
				m_coreScript.pauseTime 	= 0; 
			}
		}
	}
	
	//\\ ************************************************** ** \\\\
	//\\                   Pausing the Game                 \\\\
	//\\ ************************************************** ** \\\\	
	private void Pause () {	    
		
		// pause all currently playing sounds //
		m_inGameBGM.PauseBGM();

		// state -1 marks the game as paused; PauseTimer is what sets it back to 1.
		m_coreScript.state = Constants.STATE_PAUSED;
		// A timeScale of 0 freezes time-scaled movement and physics, but OnGUI and Update keep
		// running, so the menus stay usable.
		Time.timeScale 		 = 0f;	
	}
	
	//\\ ************************************************** ** \\\\
	//\\                  Set values of the gui text styles \\\\
	//\\ ************************************************** ** \\\\
	private void SetTextStyleValues() 
	{				
		if(UIHelper.useCustomFont) {
			// ROBIN FILLED //
			m_scoreComboTextStyles 	 = UIHelper.NewTextStyle(Color.white, UIHelper.MIDLEFT
																, "ROBINFILLED20_Hi", "ROBINFILLED20_Lo");		
			m_comboStyle = UIHelper.NewTextStyle(Color.cyan, UIHelper.MIDLEFT
																, "ROBINFILLED30_Hi", "ROBINFILLED30_Lo");
																
		} else {	
			// ARIAL UNI //
			m_scoreComboTextStyles 	 = UIHelper.NewTextStyle(Color.white, UIHelper.MIDLEFT
																, "ARIALUNI16_Hi", "ARIALUNI16_Lo");		
			m_comboStyle = UIHelper.NewTextStyle(Color.cyan, UIHelper.MIDLEFT
																, "ARIALUNI20_Hi", "ARIALUNI20_Lo");
		}
	}
	
	//\\ ************************************************** ** \\\\
	//\\                                Getters and Setters  \\\\
	//\\ ************************************************** ** \\\\									
	public bool showCountdown {
		get { return m_countDownPopUp; }
		set { m_countDownPopUp = value; }
	}
	
	public bool fromLoadingScreen {
		get { return m_fromLoading; }
		set { m_fromLoading = value; }
	}
}
