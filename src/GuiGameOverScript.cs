/*
 * Shows the game-over screen. Awake loads the options, makes sure a music holder and a sound
 * holder exist, starts the game-over music, lays out screen-scaled rectangles, and shows ads when
 * connected and the game is not full. Start applies the mute options and builds the text and
 * button styles. OnGUI then draws the background, the max-combo and score labels, a share button,
 * and two buttons that load the menu or game scene. Every click goes through PlayButtonClick, so
 * the mute option is respected.
 */
using UnityEngine;

public class GuiGameOverScript : MonoBehaviour {		

	private const int COMBO_COUNT = 0;		
	private const int SCORE_COUNT = 1;	
	private const int FACEBOOK    = 2;
	
	private Rect m_rectBg;
	private Rect[] m_resultRects = new Rect[4];
	private Rect[] m_menuRects   = new Rect[3];
	private Rect[] m_playAgainRects = new Rect[3];
	
	private GUIStyle[] m_btnStyle = new GUIStyle[2];
	private GUIStyle m_robinFilled30Style, m_facebookBtnStyle, m_twitterBtnStyle;
	
	private OptionsSettings m_optionsSettings;
	private MusicScript  m_music;
	private SoundsScript m_sounds;

	//\\ ************************************************** ** \\\\
	//\\ ************************************************** ** \\\\
	private void Awake() 
	{	
		m_optionsSettings = OptionsSettings.GetInstance ();
		m_optionsSettings.LoadSettings ();
		
		// Holders are found by the "(Clone)" name that Instantiate gives a prefab copy, so an
		// existing holder is reused rather than duplicated; the lookups below assume one exists by
		// then.
		if(!GameObject.Find ("MusicHolder(Clone)")) {
			Instantiate(Resources.Load("Prefabs/Sounds/MusicHolder"), Camera.main.transform.position, Camera.main.transform.rotation);	
		}
		if(!GameObject.Find ("SoundHolder(Clone)")) {	
			Instantiate(Resources.Load("Prefabs/Sounds/SoundHolder"), Camera.main.transform.position, Camera.main.transform.rotation);	
		}
		
		m_music  = GameObject.Find ("MusicHolder(Clone)").GetComponent (typeof(MusicScript)) as MusicScript;
		m_sounds = GameObject.Find ("SoundHolder(Clone)").GetComponent (typeof(SoundsScript)) as SoundsScript;
		m_music.PlayBGMGameover ();
		
		// If Screen.width is twice UIConstants.BASE_WIDTH, newRatioX is 2 and a 250-wide label
		// becomes 500 pixels wide.
		float newRatioX = (float) Screen.width  / UIConstants.BASE_WIDTH;
		float newRatioY = (float) Screen.height / UIConstants.BASE_HEIGHT;
		
		// Positions are multiples of the scaled BUFFER, while sizes are scaled by the ratio alone.
		float bufferX = UIConstants.BUFFER*newRatioX;
		float bufferY = UIConstants.BUFFER*newRatioY;

		m_rectBg = new Rect (0, 0,  Screen.width, Screen.height);
		
		m_resultRects[COMBO_COUNT]  = new Rect(30*bufferX, 100*bufferY, 250*newRatioX, 50*newRatioY);		
		m_resultRects[SCORE_COUNT]  = new Rect(30*bufferX, 115*bufferY, 250*newRatioX, 50*newRatioY);
		m_resultRects[FACEBOOK] 	= new Rect(15*bufferX, 150*bufferY,  83*newRatioX, 89*newRatioY);
		
		m_menuRects[0]        	= new Rect(45*bufferX, 150*bufferY, 100*newRatioX, 80*newRatioY);
		m_playAgainRects[0]     = new Rect(80*bufferX, 150*bufferY, 100*newRatioX, 80*newRatioY);
		
		UIConstants.InitResults();
		NetworkConnection.CheckConnection ();
		
		// If game is not full 
		if(!GameCoreScript.GetInstance().isFull && NetworkConnection.isConnected) {
			// Invoke Ads
			EvtarelExt.Ads.DisplayAds ();
			EvtarelExt.Ads.ChangeAdsPos (80);
		}
	}

	//\\ ************************************************** ** \\\\
	//\\ ************************************************** ** \\\\
	private void Start() 
	{		
		// The holder references used here are set in Awake.
		if(m_optionsSettings.muteBgm) {		
			m_music.MusicOff();	
		} else {
			m_music.MusicOn();	
		}
		
		if(m_optionsSettings.muteSounds) {		
			m_sounds.SoundsOff();		
		} else {
			m_sounds.SoundsOn();		
		}
		
		// Set Text style //
		SetTextStyle();
		// Set Button styles //
		SetMenuButtonStyleValues();
	}
	
	//\\ ************************************************** ** \\\\
	//\\ ************************************************** ** \\\\
	private void OnGUI() 
	{
		GUI.DrawTexture(m_rectBg, UIConstants.BG_RESULT);
		
		GUI.Label(m_resultRects[COMBO_COUNT], UIConstants.COMBO + " :" +  PlayerStatsScript.MAX_COMBO, m_robinFilled30Style);
		GUI.Label(m_resultRects[SCORE_COUNT], UIConstants.SCORE + " :" +  PlayerStatsScript.SCORE, m_robinFilled30Style);
		
		// The share button is drawn and clickable only for a positive score.
		if(PlayerStatsScript.SCORE > 0) 
		{
			if(GUI.Button(m_resultRects[FACEBOOK], string.Empty, m_facebookBtnStyle)){
				PlayButtonClick();
				AdsHandlerScript.ShareFB(PlayerStatsScript.SCORE, PlayerStatsScript.MAX_COMBO);
			}
		}
		
		MenuButton();
		PlayAgainButton();
	}
	
	private void MenuButton() 
	{
		// m_btnStyle[1] is built from the second result textures, and play-again uses index 0.
		if(GUI.Button(m_menuRects[0], string.Empty, m_btnStyle[1])){
			PlayButtonClick();
			Application.LoadLevel("MainMenuScene");
		}
	}

	private void PlayAgainButton() 
	{
		if(GUI.Button(m_playAgainRects[0], string.Empty, m_btnStyle[0])){
			PlayButtonClick();
			Application.LoadLevel("GameScene");		
		}
	}

	private void SetTextStyle() 
	{
		if(UIHelper.useCustomFont) {	
			// ROBIN FILLED
			m_robinFilled30Style  = UIHelper.NewTextStyle(Color.yellow, UIHelper.MIDLEFT, "ROBINFILLED30_Hi", "ROBINFILLED30_Lo"); 
		} else {
			// ARIAL UNI
			m_robinFilled30Style  = UIHelper.NewTextStyle(Color.yellow, UIHelper.MIDLEFT,  "ARIALUNI20_Hi", "ARIALUNI20_Lo"); 			
		}
	}

	private void SetMenuButtonStyleValues() 
	{		
		// Each style pairs the normal and hit texture at the same index, so both UIConstants
		// arrays need at least m_btnStyle.Length entries.
		for (int i = 0, _length = m_btnStyle.Length; i < _length; i++) {
			m_btnStyle[i] = UIConstants.NewButtonStyle(new Texture2D[] { 
				UIConstants.BTNS_RESULT_NORMAL[i], 
				UIConstants.BTNS_RESULT_HIT[i]			
			});	
		}
		
		m_facebookBtnStyle = UIConstants.NewButtonStyle(UIConstants.BTN_FACEBOOK);
	}
	
	private void PlayButtonClick() 
	{
		// When sounds are muted, a click calls SoundsOff again instead of playing a click sound.
		if(m_optionsSettings.muteSounds) {		
			m_sounds.SoundsOff();
		} else {
			m_sounds.PlayButtonClick();
		}	
	}
}
