/*
 * Runs the options screen in one of two modes chosen by fromInGame: as its own scene reached from
 * the main menu, or as a component turned on over the running game. Awake makes sure the sound and
 * music holders exist, loads the settings and works out every rectangle. In game mode, Start
 * collects the in-game music player and the HUD components from the same GameObject. Each OnGUI
 * pass hides the HUD, draws the title, the buttons, the score panels (menu mode only), the music
 * and sound toggles and the tutorial button, and then any open popup. Back saves the settings and
 * either loads the main menu or hands control back to the HUD.
 */
using UnityEngine;

public class GuiOptionsScript : MonoBehaviour {

	private const int TUTORIAL = 0;
	private const int BACK = 1;
	private const int FEEDBACK = 2;
	private const int RESET = 3;
	private const int NEW_TUTORIAL = 4;
	private const int FACEBOOK = 5;
	private const int TWITTER = 6;
		
	private Rect m_rectBg;
	
	private float m_normRatioX;
	private float m_normRatioY;
	private float m_bufferX;
	private float m_bufferY;
	
	/// <summary>
	/// Mode flag set through the fromInGame property; it must be set before Start runs, or the
	/// in-game references stay null.
	/// </summary>
	private bool m_fromInGame;
	
	/// <summary>
	/// Indexed by the constants above, including NEW_TUTORIAL in Tutorial.
	/// </summary>
	private Rect[] m_optionsRects = new Rect[8];
	/// <summary>
	/// [0] is the group in menu mode and [6] the group in game mode, [1] is the holder background
	/// inside either group, and [2] to [5] are icon and button pairs placed relative to the group.
	/// </summary>
	private Rect[] m_musicSoundRect = new Rect[7];
	/// <summary>
	/// The same label is drawn at two slightly offset places, yellow at [1] first and black at [0]
	/// on top, which gives a shadowed title.
	/// </summary>
	private Rect[] m_optionLabelRect = new Rect[2];
	/// <summary>
	/// [0] places the group on screen, while [1] and [2] are the holder and label inside it,
	/// positioned from the group's corner.
	/// </summary>
	private Rect[] m_bestScoreRects = new Rect[3];
	private Rect[] m_bestComboRects = new Rect[3];
	
	private GUIStyle m_robinFilled30Style;
	private GUIStyle m_textInline40Style;
	private GUIStyle m_textOutline40Style;
	private GUIStyle m_muteSoundMusicStyle;
	
	private GUIStyle m_backBtnStyle;
	/// <summary>
	/// Nine styles built from the BTNS_OPTIONS arrays; this class draws with slots 0, 4 and 7.
	/// </summary>
	private GUIStyle[] m_btnStyle = new GUIStyle[9];
	
	private SoundsScript m_sounds;
	private MusicScript m_music;
	private InGameBGMScript m_BGMScript;
	private OptionsSettings m_optionsSettings;
	private GameCoreScript m_coreScript;
	/// <summary>
	/// Added in Awake; its showFeedback, showTutorial and showPopUp flags drive what OnGUI and
	/// ShowButtons do.
	/// </summary>
	private PopUpSettingsScript 	m_settingsPopUp;
	
	/// <summary>
	/// Only set in game mode, and taken from this same GameObject in Start.
	/// </summary>
	private GuiHudScript m_guiHud;
	private PopUpHudScript m_hudPopUp;
	
	private void Awake()
	{
		m_coreScript = GameCoreScript.GetInstance();
		m_settingsPopUp		= gameObject.AddComponent(typeof(PopUpSettingsScript)) as PopUpSettingsScript;
		
		if (!GameObject.Find("SoundHolder(Clone)"))
			Instantiate(Resources.Load("Prefabs/Sounds/SoundHolder"), Camera.mainCamera.transform.position, Quaternion.identity);
		
		if(!GameObject.Find("MusicHolder(Clone)"))
			Instantiate(Resources.Load("Prefabs/Sounds/MusicHolder"), Camera.mainCamera.transform.position, Camera.main.transform.rotation);

		
		m_music 			= GameObject.Find("MusicHolder(Clone)").GetComponent( typeof( MusicScript ) ) as MusicScript;
		m_sounds 			= GameObject.Find("SoundHolder(Clone)").GetComponent( typeof( SoundsScript ) ) as SoundsScript;
		 
		m_optionsSettings 	= OptionsSettings.GetInstance();
		m_optionsSettings.LoadSettings();
		
		m_normRatioX 	= (float)Screen.width / UIConstants.BASE_WIDTH;
		m_normRatioY	= (float)Screen.height / UIConstants.BASE_HEIGHT;
		m_bufferX 		= UIConstants.BUFFER * m_normRatioX;
		m_bufferY 		= UIConstants.BUFFER * m_normRatioY;
		
		
		//	Background
		m_rectBg = new Rect(0, 0, Screen.width, Screen.height);

		m_optionLabelRect[0] = GeneratedRect( 20, 15, 300, 50);
		m_optionLabelRect[1] = GeneratedRect( 20.8f, 15.8f, 300, 50); 

		m_musicSoundRect[0] = GeneratedRect( 23, 30, 290, 249);
		m_musicSoundRect[1] = GeneratedRect( 0, 0, 290, 249);
		m_musicSoundRect[2] = GeneratedRect( 10, 8, 82, 70);
		m_musicSoundRect[3] = GeneratedRect( 35, 5, 100, 87);
		m_musicSoundRect[4] = GeneratedRect( 10, 33, 82, 70);
		m_musicSoundRect[5] = GeneratedRect( 35, 30, 100, 87);
		m_musicSoundRect[6] = GeneratedRect( 23, 50, 290, 254);
		
		m_bestScoreRects[0] = GeneratedRect( 3, 95, 460, 105);
		m_bestScoreRects[1] = GeneratedRect( 0, 0, 460, 105);
		m_bestScoreRects[2] = GeneratedRect( 8, 4, 400, 65);

		m_bestComboRects[0] = GeneratedRect( 3, 120, 460, 105);
		m_bestComboRects[1] = GeneratedRect( 0, 0, 460, 105);
		m_bestComboRects[2] = GeneratedRect( 8, 4, 400, 65);
		
		// Shared size for the main option buttons; NEW_TUTORIAL changes the height, and the social
		// buttons use their own sizes.
		float width = 126;
		float height = 90;
		
		// Back sits at the top-left corner.
		m_optionsRects[BACK] = GeneratedRect( 0, 0, width, height ); 
		m_optionsRects[TUTORIAL] = GeneratedRect( 3, 160, width, height );
		m_optionsRects[FEEDBACK] = GeneratedRect( 45, 161, width, height );
		m_optionsRects[RESET] = GeneratedRect( 85, 160, width, height );
		// Takes the place of TUTORIAL in game mode, at another position.
		m_optionsRects[NEW_TUTORIAL] = GeneratedRect( 40, 125, width, 101 );
		m_optionsRects[FACEBOOK] = GeneratedRect( 85, 162, 80, 85 );
		m_optionsRects[TWITTER] = GeneratedRect( 70, 141, 80, 80 );
		
		UIConstants.InitSettings();
	}
	
	// Use this for initialization
	private void Start () {
		if( m_fromInGame == true )
		{
			// The tagged object is looked up only when no player was assigned yet, so an object
			// tagged GameBGM must exist in game mode.
			m_BGMScript = ( m_BGMScript == null ? GameObject.FindWithTag("GameBGM").GetComponent(typeof(InGameBGMScript)) as InGameBGMScript : m_BGMScript );
			m_guiHud = (GuiHudScript) GetComponent(typeof(GuiHudScript));	
			m_hudPopUp = (PopUpHudScript) GetComponent(typeof(PopUpHudScript));
		}
	
		SetTextStyle();
		SetMenuButtonStyleValues();
	}
	
	private void OnGUI()
	{
		// The HUD and its popup are turned off on every pass so they don't draw under the options,
		// and Back turns them on again.
		if( fromInGame == true )
		{
			m_guiHud.enabled = false;
			m_hudPopUp.enabled = false;
		}
		GUI.DrawTexture( m_rectBg,UIConstants.BG_OPTIONS );
		
		GUI.Label(m_optionLabelRect[1], "" + UIConstants.OPTIONS_TXT, m_textInline40Style);
		GUI.Label(m_optionLabelRect[0], "" + UIConstants.OPTIONS_TXT ,m_textOutline40Style);
		
		// Back runs before ShowButtons sets GUI.enabled from the popup flag, and OnGUI sets it
		// back to true before returning, so Back and Escape still work while a settings popup is
		// open.
		Back();
		ShowButtons();
		// The best score and combo panels are shown only in menu mode.
		if( !fromInGame )
		{
			//	Best High Score
			GUI.BeginGroup( m_bestScoreRects[0], string.Empty );
			GUI.DrawTexture( m_bestScoreRects[1],UIConstants.BG_OPTIONS_HOLDER[1]);
			GUI.Label( m_bestScoreRects[2], ""+ UIConstants.BEST_SCORE + ": " + m_coreScript.bestScore, m_robinFilled30Style );
			GUI.EndGroup();
		}
		else
		{
		}
		
		
		if( !fromInGame )
		{
			//	Best Combo count
			GUI.BeginGroup( m_bestComboRects[0], string.Empty );
			GUI.DrawTexture( m_bestComboRects[1], UIConstants.BG_OPTIONS_HOLDER[1]);
			GUI.Label( m_bestComboRects[2], "" + UIConstants.BEST_COMBO + ": " + m_coreScript.bestCombo, m_robinFilled30Style );
			GUI.EndGroup();
		}
		else
		{
		}
		
		// These run while GUI.enabled still holds the value ShowButtons set, so they are disabled
		// while a popup is open.
		MusicSoundSettings();
		Tutorial();	
		
		GUI.enabled = true;
		
		//	POP UPS
		if( m_settingsPopUp.showFeedback == true ) m_settingsPopUp.FeedBack();
		if( m_settingsPopUp.showTutorial == true ) m_settingsPopUp.Tutorial();
	}
	
	
	private void ShowButtons()
	{
		// Disables the buttons drawn from here until OnGUI resets GUI.enabled.
		GUI.enabled = !m_settingsPopUp.showPopUp;

		//	FEEDBACK
		if( !fromInGame )
		{
			// Feedback only raises a flag; OnGUI draws the popup.
			if(GUI.Button(m_optionsRects[FEEDBACK],string.Empty, m_btnStyle[4]))
			{
				m_sounds.PlayButtonClick();
				m_settingsPopUp.showFeedback = true;
			}
		}
		else
		{
		}
			
		if( !fromInGame )
		{
			//	Facebook
			if(GUI.Button(m_optionsRects[FACEBOOK], string.Empty,  m_btnStyle[7]))
			{
				Application.OpenURL("http://www.facebook.com/pages/Attack-of-the-Roasted-Chickens/337660012973902");	 
			}
		}
		else
		{
		}
	}
	
	/// <summary>
	/// Same scaling as the main menu: position in buffer units, size in base pixels times the
	/// screen ratio.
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
	
	private void MusicSoundSettings()
	{
		// Both branches draw the same toggles; they differ only in the group rect and in which
		// player they drive, the menu MusicScript or the in-game InGameBGMScript.
		if( !fromInGame )
		{
		GUI.BeginGroup( m_musicSoundRect[0], string.Empty );
		GUI.DrawTexture( m_musicSoundRect[1], UIConstants.BG_OPTIONS_HOLDER[0]);
		
		// The saved mute state is applied on every OnGUI pass, so MusicOff or PlayBGMMenu is
		// called again and again, not just when the toggle changes.
		if( m_optionsSettings.muteBgm )
		{
			// Both toggles share one style, so its background is set before the music button and
			// set again before the sound button: slot 0 when muted and slot 1 when on.
			m_muteSoundMusicStyle.normal.background = UIConstants.BTNS_MUSIC_NORMAL[0];
			m_music.MusicOff();
		}
		else
		{
			m_muteSoundMusicStyle.normal.background = UIConstants.BTNS_MUSIC_NORMAL[1];
			m_music.PlayBGMMenu();
		}
		
		GUI.DrawTexture( m_musicSoundRect[2], UIConstants.IC_MUSIC );
		if( GUI.Button( m_musicSoundRect[3], string.Empty, m_muteSoundMusicStyle ) )
		{
			m_sounds.PlayButtonClick();

			// The toggle is saved at once, and the new state takes effect on the next pass.
			m_optionsSettings.muteBgm = !m_optionsSettings.muteBgm;
			m_optionsSettings.SaveSettings();
		}
		
		if( m_optionsSettings.muteSounds )
			m_muteSoundMusicStyle.normal.background = UIConstants.BTNS_MUSIC_NORMAL[0];
		else
			m_muteSoundMusicStyle.normal.background = UIConstants.BTNS_MUSIC_NORMAL[1];

		GUI.DrawTexture( m_musicSoundRect[4], UIConstants.IC_SOUNDS );
		if( GUI.Button( m_musicSoundRect[5], string.Empty, m_muteSoundMusicStyle ) )
		{
			m_sounds.PlayButtonClick();
			m_sounds.SoundsOff();
			
			m_optionsSettings.muteSounds = !m_optionsSettings.muteSounds;		
			m_optionsSettings.SaveSettings();
		}		
		
		GUI.EndGroup();
		}
		else
		{
		// Game mode uses group [6] and drives the in-game music player, which Start must have
		// found.
		GUI.BeginGroup( m_musicSoundRect[6], string.Empty );
		GUI.DrawTexture( m_musicSoundRect[1], UIConstants.BG_OPTIONS_HOLDER[0]);
		
		if( m_optionsSettings.muteBgm )
		{
			m_muteSoundMusicStyle.normal.background = UIConstants.BTNS_MUSIC_NORMAL[0];
			m_BGMScript.MusicOff();
		}
		else
		{
			m_muteSoundMusicStyle.normal.background = UIConstants.BTNS_MUSIC_NORMAL[1];
			m_BGMScript.PlayBGMChapters();
		}
		
		GUI.DrawTexture( m_musicSoundRect[2], UIConstants.IC_MUSIC );
		if( GUI.Button( m_musicSoundRect[3], string.Empty, m_muteSoundMusicStyle ) )
		{
			m_sounds.PlayButtonClick();
			m_optionsSettings.muteBgm = !m_optionsSettings.muteBgm;
			m_optionsSettings.SaveSettings();
		}
		
		if( m_optionsSettings.muteSounds )
			m_muteSoundMusicStyle.normal.background = UIConstants.BTNS_MUSIC_NORMAL[0];
		else
			m_muteSoundMusicStyle.normal.background = UIConstants.BTNS_MUSIC_NORMAL[1];

		GUI.DrawTexture( m_musicSoundRect[4], UIConstants.IC_SOUNDS );
		if( GUI.Button( m_musicSoundRect[5], string.Empty, m_muteSoundMusicStyle ) )
		{
			m_sounds.PlayButtonClick();
			
			m_sounds.SoundsOff();
			
			m_optionsSettings.muteSounds = !m_optionsSettings.muteSounds;		
			m_optionsSettings.SaveSettings();
		}		
		
		GUI.EndGroup();
		}
	}
	
	/// <summary>
	///   Draws the back button that directs user to previous phase
	/// </summary>
	private void Back()
	{
		// Escape does the same as pressing the button.
		if( GUI.Button(m_optionsRects[BACK],string.Empty, m_backBtnStyle) || Input.GetKeyDown(KeyCode.Escape) )
		{	
			m_sounds.PlayButtonClick();
			TapjoyAndroidManager.s_isfeaturedAppDidLoad = false;
			
			//	Do NOT Load game scene again! Let it run as it is, otherwise coroutine will fail and continue to spawn!
			m_optionsSettings.SaveSettings();
			// In game mode this component turns itself off and turns the HUD back on with a
			// countdown and the pause menu, instead of reloading the scene.
			if( m_fromInGame )
			{
				enabled = false;
				m_guiHud.enabled = true;
				m_hudPopUp.enabled = true;
				m_hudPopUp.showCountdown = true;
				m_hudPopUp.showPauseMenu = true;
			}
			else
			{
				Application.LoadLevel("MainMenuScene");
			}
			
		}
	}
	
	/// <summary>
	/// Menu mode places the tutorial button at TUTORIAL and game mode at NEW_TUTORIAL; both use
	/// style 0 and open the same popup.
	/// </summary>
	private void Tutorial()
	{
		//	TUTORIALS
		if( !fromInGame )
		{
			if(GUI.Button(m_optionsRects[TUTORIAL], string.Empty,  m_btnStyle[0]))
			{
				m_sounds.PlayButtonClick();
				m_settingsPopUp.showTutorial = true;
			}
	
		}
		else
		{
			if(GUI.Button(m_optionsRects[NEW_TUTORIAL], string.Empty,  m_btnStyle[0]))
			{
				m_sounds.PlayButtonClick();
				
				m_settingsPopUp.showTutorial = true;
			}	
			
		}
	}
	
	private void SetTextStyle()
	{
		// The font chosen here sets both the font names and the sizes passed to UIHelper.
		if( UIHelper.useCustomFont == true)
		{
			m_robinFilled30Style 	= UIHelper.NewTextStyle( Color.black, 	UIHelper.MIDLEFT, "ROBINFILLED30_Hi", "ROBINFILLED30_Lo" );
			m_textInline40Style		= UIHelper.NewTextStyle( Color.yellow, 	UIHelper.MIDCENTER, "ROBINFILLED40_Hi", "ROBINFILLED40_Lo" );
			m_textOutline40Style	= UIHelper.NewTextStyle( Color.black, 	UIHelper.MIDCENTER, "ROBINFILLED40_Hi", "ROBINFILLED40_Lo" );
		}
		else
		{
			m_robinFilled30Style 	= UIHelper.NewTextStyle( Color.black, 	UIHelper.MIDLEFT, "ARIALUNI16_Hi", "ARIALUNI16_Lo" );
			m_textInline40Style		= UIHelper.NewTextStyle( Color.yellow, 	UIHelper.MIDCENTER, "ARIALUNI36_Hi", "ARIALUNI36_Lo" );
			m_textOutline40Style	= UIHelper.NewTextStyle( Color.black, 	UIHelper.MIDCENTER, "ARIALUNI36_Hi", "ARIALUNI36_Lo" );
		}
	}
	
	private void SetMenuButtonStyleValues() 
	{
		// Needs at least nine entries in both BTNS_OPTIONS arrays.
		for( int i = 0, length = m_btnStyle.Length; i < length; i++ )
			m_btnStyle[i] = UIHelper.NewButtonStyle(new Texture2D[2]{UIConstants.BTNS_OPTIONS_NORMAL[i], UIConstants.BTNS_OPTIONS_HIT[i] });

		// Plain style whose background MusicSoundSettings sets on every pass.
		m_muteSoundMusicStyle = new GUIStyle();
		
		m_backBtnStyle = UIHelper.NewButtonStyle( UIConstants.BTN_BACK );
	}
	
	/// <summary>
	/// Setting this after Start has run leaves the in-game references unset.
	/// </summary>
	public bool fromInGame
	{
		get { return m_fromInGame;}
		set { m_fromInGame = value; }
	}
}
