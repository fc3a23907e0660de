/*
 * Draws the main menu's modal popups with Unity's immediate-mode GUI: a quit confirmation, a
 * full-version offer, a rate prompt, a download prompt, a New Game/Continue choice and an
 * overwrite confirmation. Each public draw method renders one frame only, so it must be called
 * again on every OnGUI pass while its popup is up. Awake turns base-resolution layout numbers into
 * screen rectangles, and Start finds the sound player and builds the styles. None of the draw
 * methods can work before Start has run. Visibility is held in boolean flags exposed through
 * properties; a draw method sets the shared popup flag while it draws, and its dismiss buttons
 * clear that flag and its own.
 */
using System.Diagnostics;
using UnityEngine;
using Debug=UnityEngine.Debug;

public class PopUpMainScript : MonoBehaviour
{
	/// <summary>
	/// In each set used as a popup, index 0 is the group rectangle in screen space passed to
	/// GUI.BeginGroup, and the other entries are positions relative to that group.
	/// </summary>
	private Rect[] m_quitRects = new Rect[3];
	private Rect[] m_getBonusRects = new Rect[9];
	private Rect[] m_yesNoBtnRects = new Rect[2];
	private Rect[] m_okCancelBtnRects = new Rect[2];
	private Rect[] m_equipRects = new Rect[5];
	private Rect[] m_downloadRects = new Rect[5];
	private Rect[] m_fullGameRects = new Rect[6];
	private Rect[] m_rateRects = new Rect[7];
	private Rect[] m_playRects = new Rect[2];
	/// <summary>
	/// Shared by the popups: index 0 is the background drawn at the group origin and index 1 is
	/// where the close (X) button sits.
	/// </summary>
	private Rect[] m_popUpRect = new Rect[2];
	private Rect[] m_restartGame = new Rect[3];
	/// <summary>
	/// Holds one style per main-menu texture pair and is filled in Start; index 8 is used as the
	/// close button and index 9 as the full-game purchase button.
	/// </summary>
	private GUIStyle[] m_btnStyle = new GUIStyle[11];
	private GUIStyle m_btnYesStyle, m_btnCancelStyle, m_textIn30Style,
					m_textOutline20Style, m_fullVersionInline20Style, yesNoBtnStyle;
	private bool m_isQuitPopup,	m_isFullVersionPopup, m_isShowFeedbackPopup,
					m_isShowPopup, m_isEquipWeaponPopup,
					m_isShowRatePopup, m_isPlayPopup, m_isShowDownloadPopup,m_isRestartGame;
	/// <summary>
	/// These are the screen-to-base scale factors and the BUFFER unit scaled by them. GeneratedRect
	/// reads them, so Awake sets them before building any rect.
	/// </summary>
	private float m_normRatioX,m_normRatioY,m_bufferX,m_bufferY;
	private GameCoreScript m_coreScript;
	private GUIStyle m_newGameBtnTextStyle;
	private uint m_getVGRequestID;
	private SoundsScript m_sounds;
	
	private void Awake()
	{
		m_coreScript = GameCoreScript.GetInstance();
		AdsHandlerScript.DownloadRateCounter();
		
		// Each prompt can appear at most once for the life of this component: these flags start
		// true here and are only cleared by that prompt's own buttons.
		m_isShowDownloadPopup = true;
		m_isShowRatePopup = true;

		// Example: if the screen is twice BASE_WIDTH wide, m_normRatioX is 2, so a rect width of
		// 94 becomes 188 pixels and a left of 8 becomes 8 * BUFFER * 2.
		m_normRatioX = Screen.width / (float)UIConstants.BASE_WIDTH;
		m_normRatioY = Screen.height / (float)UIConstants.BASE_HEIGHT;
		m_bufferX = UIConstants.BUFFER * m_normRatioX;
		m_bufferY = UIConstants.BUFFER * m_normRatioY;

		// common
		m_popUpRect[0] = GeneratedRect(0.0f, 0.0f, 284.0f, 335.0f);
		m_popUpRect[1] = GeneratedRect(53.0f, 1.0f, 54.0f, 58.0f);

		// quit
		m_quitRects[0] = GeneratedRect(25.0f, 70.0f, 284.0f, 335.0f);
		m_quitRects[1] = GeneratedRect(10.8f, 1.8f, 200.0f, 300.0f);
		m_quitRects[2] = GeneratedRect(10.0f, 1.0f, 200.0f, 300.0f);

		m_yesNoBtnRects[0] = GeneratedRect(8.0f, 62.0f, 94.0f, 60.0f);
		m_yesNoBtnRects[1] = GeneratedRect(35.0f, 62.0f, 94.0f, 60.0f);

		// buy full game
		m_fullGameRects[0] = GeneratedRect(25.0f, 70.0f, 284.0f, 335.0f);
		m_fullGameRects[1] = GeneratedRect(2.8f, 3.8f, 250.0f, 100.0f);
		m_fullGameRects[2] = GeneratedRect(2.0f, 3.0f, 250.0f, 100.0f);
		m_fullGameRects[3] = GeneratedRect(25.0f, 62.0f, 67.0f, 67.0f);
		m_fullGameRects[4] = GeneratedRect(5.0f, 5.0f, 265.0f, 300.0f);
		m_fullGameRects[5] = GeneratedRect(5.8f, 5.8f, 265.0f, 300.0f);

		// get bonus
		m_getBonusRects[6] = GeneratedRect(4.8f, 8.8f, 200.0f, 50.0f);
		m_getBonusRects[7] = GeneratedRect(4.8f, 25.8f, 200.0f, 50.0f);
		m_getBonusRects[8] = GeneratedRect(4.8f, 41.8f, 250.0f, 90.0f);

		// equip & unequip
		m_okCancelBtnRects[0] = GeneratedRect(20.0f, 65.0f, 94.0f, 49.0f);
		m_okCancelBtnRects[1] = GeneratedRect(35.0f, 62.0f, 117.0f, 52.0f);

		m_equipRects[0] = GeneratedRect(25.0f, 75.0f, 274.0f, 326.0f);
		m_equipRects[1] = GeneratedRect(0.0f, 0.0f, 274.0f, 326.0f);
		m_equipRects[2] = GeneratedRect(1.0f, 1.0f, 250.0f, 300.0f);
		m_equipRects[3] = GeneratedRect(1.8f, 1.8f, 250.0f, 300.0f);
		m_equipRects[4] = GeneratedRect(5.0f, 62.0f, 117.0f, 52.0f);

		// ask to rate
		m_rateRects[0] = GeneratedRect(25.0f, 75.0f, 274.0f, 326.0f);
		m_rateRects[1] = GeneratedRect(0.0f, 0.0f, 274.0f, 326.0f);
		m_rateRects[2] = GeneratedRect(6.0f, 60.0f, 94.0f, 49.0f);
		m_rateRects[3] = GeneratedRect(3.0f, 5.0f, 250.0f, 300.0f);
		m_rateRects[4] = GeneratedRect(33.0f, 60.0f, 117.0f, 49.0f);
		m_rateRects[5] = GeneratedRect(7.0f, 22.0f, 207.0f, 37.0f);
		m_rateRects[6] = GeneratedRect(3.8f, 5.8f, 250.0f, 300.0f);

		// ask to download
		m_downloadRects[0] = GeneratedRect(25.0f, 70.0f, 284.0f, 335.0f);
		m_downloadRects[1] = GeneratedRect(8.0f, 62.0f, 94.0f, 49.0f);
		m_downloadRects[2] = GeneratedRect(35.0f, 62.0f, 94.0f, 49.0f);
		m_downloadRects[3] = GeneratedRect(1.0f, 1.0f, 270.0f, 250.0f);
		m_downloadRects[4] = GeneratedRect(1.8f, 1.8f, 270.0f, 250.0f);

		//PLAY Rects
		m_playRects[0] = GeneratedRect(18f, 20f, 135f, 71f);
		m_playRects[1] = GeneratedRect(18f, 40f, 135f, 71f);
		
		// restart game
		m_restartGame[0] = GeneratedRect(15.0f, 0.0f, 150.0f, 300.0f);
	}
	
	private void Start ()
	{
		// The sound player sits on a separately spawned object found by its instance name. If no
		// such object exists, Find returns null and this line throws.
		m_sounds = GameObject.Find("SoundHolder(Clone)").GetComponent(typeof(SoundsScript)) as SoundsScript;
		// The style fields stay null until these run, and every button handler also needs
		// m_sounds.
		SetTextStyleValues();
		SetMenuButtonStyleValues ();
	}

	/// <summary>
	/// Position is given in BUFFER units scaled by the screen ratio, while size is in base pixels
	/// scaled by the ratio alone. For example, with ratio 1.5, left 10 gives 15 * BUFFER pixels and
	/// width 200 gives 300.
	/// </summary>
	private Rect GeneratedRect(float p_left, float p_top, float p_width, float p_height)
	{
		return new Rect(p_left * m_bufferX, p_top * m_bufferY, p_width * m_normRatioX, p_height * m_normRatioY);
	}

	/// <summary>
	/// Draws the exit confirmation. Yes ends the process, while X and Cancel only clear the quit
	/// and shared flags, so the next frame no longer draws it.
	/// </summary>
	public void QuitPopup()
	{
		m_isShowPopup = true;
		
		GUI.BeginGroup(m_quitRects[0]);
		GUI.DrawTexture(m_popUpRect[0], UIConstants.BG_COMMON_POPUP);
		GUI.Label(m_quitRects[1], UIConstants.EXIT_CONFIRMATION, m_textIn30Style);

		if(GUI.Button(m_popUpRect[1], string.Empty, m_btnStyle[8]))//btn_X
		{
			m_sounds.PlayButtonClick();
			m_isShowPopup = false;
			m_isQuitPopup = false;
		}

		if(GUI.Button(m_yesNoBtnRects[0], string.Empty, m_btnYesStyle))
		{
			m_sounds.PlayButtonClick();
			Process.GetCurrentProcess().Kill();
			Application.Quit ();
		}

		if(GUI.Button(m_yesNoBtnRects[1], string.Empty, m_btnCancelStyle))
		{
			m_sounds.PlayButtonClick();
			m_isShowPopup = false;
			m_isQuitPopup = false;
		}
		
		GUI.EndGroup();
	}

	/// <summary>
	/// Draws the full-version offer as a title plus three dash-prefixed benefit lines. The buy
	/// button starts an in-app purchase of the fixed product id but leaves the popup open; only X
	/// closes it.
	/// </summary>
	public void GetFullVersionPopup()
	{
		m_isShowPopup = true;
		GUI.BeginGroup(m_fullGameRects[0]);
		GUI.DrawTexture(m_popUpRect[0], UIConstants.BG_COMMON_POPUP);
		GUI.Label(m_fullGameRects[1], string.Empty + UIConstants.FULL_GAME_TXT, m_textIn30Style);
		GUI.Label(m_fullGameRects[5], "-" + UIConstants.NO_ADS_TXT + "\n" +
		                              "-" + UIConstants.ULTIMATE_WEAPON_TXT + "\n" +
		                              "-" + UIConstants.SECRET_BOSS,
		          					  m_fullVersionInline20Style);

		if(GUI.Button(m_fullGameRects[3], string.Empty, m_btnStyle[9]))
		{
			m_sounds.PlayButtonClick();
			IABAndroid.purchaseProduct("aotrc_fullgame");
		}

		if(GUI.Button(m_popUpRect[1], string.Empty, m_btnStyle[8]))
		{
			m_sounds.PlayButtonClick();
			m_isShowPopup = false;
			m_isFullVersionPopup = false;
		}
		
		GUI.EndGroup();
	}

	/// <summary>
	/// Draws only when the ad handler's rate counter is exactly 5 and the prompt has not yet been
	/// dismissed in this instance; otherwise it draws nothing and leaves the shared flag alone. Yes
	/// opens the store page, and Yes, Not now and X all clear m_isShowRatePopup.
	/// </summary>
	public void RatePopUp()
	{
		// The button background comes from texture pair 7 and is rebuilt on every call.
		Texture2D[] tX = new Texture2D[] { UIConstants.BTNS_MAINMENU_NORMAL[7], UIConstants.BTNS_MAINMENU_HIT[7] };
		GUIStyle bgButtonStyle = UIHelper.NewButtonStyle(tX);

		if(AdsHandlerScript.rateCount == 5 && m_isShowRatePopup == true)
		{
			// generate rate popup
			m_isShowPopup = true;
			GUI.BeginGroup(m_rateRects[0], string.Empty);
			GUI.DrawTexture(m_rateRects[1], UIConstants.BG_RATE);
			GUI.DrawTexture(m_rateRects[5], UIConstants.BG_STARS);

			// The button gets an empty caption and a label is drawn over the same rect right after
			// it, so the text sits on top of the button background.
			if(GUI.Button(m_rateRects[2], string.Empty,bgButtonStyle))
			{
				m_sounds.PlayButtonClick();
				Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.games.roastedchickens");
				m_isShowPopup = false;
				m_isShowRatePopup = false;
			}
			GUI.Label(m_rateRects[2], UIConstants.YES_TXT, m_newGameBtnTextStyle);
			GUI.Label(m_rateRects[3], UIConstants.RATE_APP, m_newGameBtnTextStyle);
			
			if(GUI.Button(m_rateRects[4], string.Empty,bgButtonStyle))
			{
				m_sounds.PlayButtonClick();
				m_isShowPopup = false;
				m_isShowRatePopup = false;
			}
			GUI.Label(m_rateRects[4], UIConstants.NOT_NOW_TXT, m_newGameBtnTextStyle);

			if(GUI.Button(m_popUpRect[1], string.Empty, m_btnStyle[8]))
			{
				m_sounds.PlayButtonClick();
				m_isShowPopup = false;
				m_isShowRatePopup = false;
			}
			
			GUI.EndGroup();
		}
	}

	/// <summary>
	/// Follows the same pattern as RatePopUp but is gated on the download counter being 0. Yes
	/// opens an external page, and any of the three buttons hides the prompt for the rest of this
	/// instance's life.
	/// </summary>
	public void DownloadPopup()
	{
		Texture2D[] tX = new Texture2D[] { UIConstants.BTNS_MAINMENU_NORMAL[7], UIConstants.BTNS_MAINMENU_HIT[7] };
		GUIStyle bgButtonStyle = UIHelper.NewButtonStyle(tX);
		if(AdsHandlerScript.downloadCount == 0 && m_isShowDownloadPopup == true)
		{
			// generate download popup
			m_isShowPopup = true;
			GUI.BeginGroup(m_downloadRects[0]);
			GUI.DrawTexture(m_popUpRect[0], UIConstants.BG_COMMON_POPUP);
			GUI.Label(m_downloadRects[4], UIConstants.FREE_APP + "?", m_newGameBtnTextStyle);
			if(GUI.Button(m_downloadRects[1], string.Empty, bgButtonStyle))
			{
				m_sounds.PlayButtonClick();
				Application.OpenURL("http://games.example/pogi/ako.php");
				m_isShowPopup = false;
				m_isShowDownloadPopup = false;
			}
			GUI.Label(m_downloadRects[1], UIConstants.YES_TXT, m_newGameBtnTextStyle);
			
			if(GUI.Button(m_downloadRects[2], string.Empty, bgButtonStyle))
			{
				m_sounds.PlayButtonClick();
				m_isShowPopup = false;
				m_isShowDownloadPopup = false;
			}
			GUI.Label(m_downloadRects[2], UIConstants.NO_TXT, m_newGameBtnTextStyle);

			if(GUI.Button(m_popUpRect[1], string.Empty, m_btnStyle[8]))
			{
				m_sounds.PlayButtonClick();
				m_isShowPopup = false;
				m_isShowDownloadPopup = false;
			}
			
			GUI.EndGroup();
		}
	}
	
	/// <summary>
	/// Asks before New Game overwrites saved progress. It clears the play flag on every frame it
	/// draws, so the play popup is replaced rather than stacked. Yes switches to NEW_GAME mode,
	/// resets the level and loads the tutorial scene; Cancel, X or Escape just close it.
	/// </summary>
	public void RestartGame()
	{
		m_isShowPopup = true;
		m_isPlayPopup = false;
		// Reuses the full-game popup's group rectangle.
		GUI.BeginGroup(m_fullGameRects[0]);
		GUI.DrawTexture(m_popUpRect[0], UIConstants.BG_COMMON_POPUP);
		GUI.Label(m_restartGame[0], UIConstants.OVERWRITE_GAME, m_newGameBtnTextStyle);

		if(GUI.Button(m_popUpRect[1], string.Empty, m_btnStyle[8]))
		{
			m_sounds.PlayButtonClick();
			m_isShowPopup = false;
			m_isRestartGame = false;
		}
		
		if(GUI.Button(m_yesNoBtnRects[0], string.Empty, m_btnYesStyle))
		{
			m_coreScript.gameControl = Constants.NEW_GAME;
			m_coreScript.ResetCurrentLevel ();
			Application.LoadLevel("GuiTutorialScene");
		}
		
		if(GUI.Button(m_yesNoBtnRects[1], string.Empty, m_btnCancelStyle)  || Input.GetKeyDown(KeyCode.Escape))
		{
			m_isShowPopup = false;
			m_isRestartGame = false;
		}
		
		GUI.EndGroup();
	}

	/// <summary>
	/// Offers New Game and Continue. Continue sets CONTINUE_GAME mode and loads the loading scene.
	/// X or Escape clears the play, quit and shared flags together.
	/// </summary>
	public void PlayPopup()
	{
		m_isShowPopup = true;
		Texture2D[] tX = new Texture2D[] { UIConstants.BTNS_MAINMENU_NORMAL[10], UIConstants.BTNS_MAINMENU_HIT[10] };
		GUIStyle bgButtonStyle = UIHelper.NewButtonStyle(tX);

		GUI.BeginGroup(m_fullGameRects[0]);
		GUI.DrawTexture(m_popUpRect[0], UIConstants.BG_COMMON_POPUP);

		if(GUI.Button(m_playRects[0], string.Empty, bgButtonStyle))
		{
			m_sounds.PlayButtonClick();
			// Any progress counts here: for example, chapter 0 with waveCount 3 still raises the
			// RestartGame confirmation instead of starting over.
			if (m_coreScript.chapter > 0 || m_coreScript.waveCount>0)
			{
				m_isRestartGame = true;
			}
			else
			{
				m_coreScript.gameControl = Constants.NEW_GAME;
				m_coreScript.ResetCurrentLevel ();
				Application.LoadLevel("GuiTutorialScene");
			}
		}
		GUI.Label(m_playRects[0], UIConstants.NEW_GAME, m_newGameBtnTextStyle);
		
		if(GUI.Button(m_playRects[1], string.Empty, bgButtonStyle))
		{
			m_sounds.PlayButtonClick();
			m_coreScript.gameControl = Constants.CONTINUE_GAME;
			Application.LoadLevel("LoadingScene");
		}
		GUI.Label(m_playRects[1], UIConstants.CONTINUE, m_newGameBtnTextStyle);
		
		if(GUI.Button(m_popUpRect[1], string.Empty, m_btnStyle[8]) || Input.GetKeyDown(KeyCode.Escape))
		{
			m_sounds.PlayButtonClick();
			m_isShowPopup = false;
			m_isPlayPopup = false;
			m_isQuitPopup = false;
		}
		
		GUI.EndGroup();
	}

	/// <summary>
	/// Picks fonts by UIHelper.useCustomFont. Only the custom-font branch turns on word wrap and
	/// 3-pixel side padding for the button text, and the fallback draws the full-version list
	/// centred rather than left-aligned.
	/// </summary>
	private void SetTextStyleValues()
	{
		if(UIHelper.useCustomFont)
		{
			m_newGameBtnTextStyle =
				UIHelper.NewTextStyle(Color.black, TextAnchor.MiddleCenter, "ROBINFILLED20_Hi", "ROBINFILLED20_Lo");
			m_newGameBtnTextStyle.wordWrap = true;
			m_newGameBtnTextStyle.padding.left = 3;
			m_newGameBtnTextStyle.padding.right = 3;
			m_textIn30Style =
				UIHelper.NewTextStyle(Color.yellow, UIHelper.MIDCENTER, "ROBINFILLED30_Hi", "ROBINFILLED30_Lo");
			m_fullVersionInline20Style =
				UIHelper.NewTextStyle(Color.yellow, UIHelper.MIDLEFT, "ROBINFILLED20_Hi", "ROBINFILLED20_Lo");
		}
		else
		{
			m_newGameBtnTextStyle =
				UIHelper.NewTextStyle(Color.black, TextAnchor.MiddleCenter, "ARIALUNI16_Hi", "ARIALUNI16_Lo");
			m_textIn30Style =
				UIHelper.NewTextStyle(Color.yellow, UIHelper.MIDCENTER, "ARIALUNI20_Hi", "ARIALUNI20_Lo");
			m_fullVersionInline20Style =
				UIHelper.NewTextStyle(Color.yellow, UIHelper.MIDCENTER, "ARIALUNI36_Hi", "ARIALUNI36_Lo");
		}
	}

	/// <summary>
	/// Builds m_btnStyle[i] from texture pair i for each of the 11 slots, so both main-menu texture
	/// arrays need at least 11 entries.
	/// </summary>
	private void SetMenuButtonStyleValues ()
	{
		for (int i = 0, j = m_btnStyle.Length; i < j; i++)
		{
			m_btnStyle[i] =
				UIConstants.NewButtonStyle(new Texture2D[] {UIConstants.BTNS_MAINMENU_NORMAL[i], UIConstants.BTNS_MAINMENU_HIT[i]});
		}

		m_btnYesStyle = UIHelper.NewButtonStyle(UIConstants.BTN_YES);
		m_btnCancelStyle = UIHelper.NewButtonStyle(UIConstants.BTN_CANCEL);
	}

	public bool showFeedback
	{
		get
		{
			return m_isShowFeedbackPopup;
		}
		set
		{
			m_isShowFeedbackPopup = value;
		}
	}

	/// <summary>
	/// Set by each draw method while it actually draws and cleared by its dismiss buttons, so it
	/// reports whether a popup from this component is currently up.
	/// </summary>
	public bool showPopUp
	{
		get
		{
			return m_isShowPopup;
		}
		set
		{
			m_isShowPopup = value;
		}
	}

	public bool showQuit
	{
		get
		{
			return m_isQuitPopup;
		}
		set
		{
			m_isQuitPopup = value;
		}
	}

	public bool showPlay
	{
		get
		{
			return m_isPlayPopup;
		}
		set
		{
			m_isPlayPopup = value;
		}
	}
	
	public bool showRestart
	{
		get
		{
			return m_isRestartGame;
		}
		set
		{
			m_isRestartGame = value;
		}
	}
	
	public bool showBuyFullGame
	{
		get
		{
			return m_isFullVersionPopup;
		}
		set
		{
			m_isFullVersionPopup = value;
		}
	}

	public bool showEquip
	{
		get
		{
			return m_isEquipWeaponPopup;
		}
		set
		{
			m_isEquipWeaponPopup = value;
		}
	}
}
