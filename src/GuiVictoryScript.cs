/*
 * Shows the victory screen: background, max combo, score, a title, a share button once the score
 * is above zero, and buttons back to the main menu or to replay. Awake runs first, loading
 * settings, spawning the music and sound holders when absent, starting the victory music, working
 * out rects and loading assets; Start then applies the mute settings and builds the styles. After
 * a connection check, ads are shown only when the game is not the full version and a connection is
 * found.
 */
using UnityEngine;

public class GuiVictoryScript : MonoBehaviour
{	
	/// <summary>
	/// Indexes into m_resultRects; TWITTER and VICTORY_TITLE are not used to fill or read a rect
	/// here.
	/// </summary>
	private const int COMBO_COUNT = 0, SCORE_COUNT = 1, FACEBOOK = 2, TWITTER = 3, VICTORY_TITLE = 4;

	private Rect m_rectBg, m_victoryTxtRect;

	private Rect[] m_menuRects = new Rect[3], m_resultRects = new Rect[4], m_playAgainRects = new Rect[3];

	private GUIStyle m_robinFilled30Style,m_robinFilled30StyleBlack,m_robinFilled70Style, m_facebookBtnStyle;

	private OptionsSettings m_optionsSettings;
	private MusicScript m_music;
	private SoundsScript m_sounds;

	private GUIStyle[] m_btnStyle = new GUIStyle[2];


	void Start ()
	{
		// m_optionsSettings and the holders are set in Awake, which Unity runs before Start, so
		// this order is required.
		if (m_optionsSettings.muteBgm) {
			m_music.MusicOff ();
		} else {
			m_music.MusicOn ();
		}

		if (m_optionsSettings.muteSounds) {
			m_sounds.SoundsOff ();
		} else {
			m_sounds.SoundsOn ();
		}
		
		SetTextStyle ();
		SetMenuButtonStyleValues ();
	}

	void Awake ()
	{
		m_optionsSettings = OptionsSettings.GetInstance ();
		m_optionsSettings.LoadSettings ();

		if (!GameObject.Find ("MusicHolder(Clone)")) {
			Instantiate (Resources.Load ("Prefabs/Sounds/MusicHolder"),
										 Camera.main.transform.position,
										 Camera.main.transform.rotation);
		}
		
		if (!GameObject.Find ("SoundHolder(Clone)")) {
			Instantiate (Resources.Load ("Prefabs/Sounds/SoundHolder"), 
										 Camera.main.transform.position,
										 Camera.main.transform.rotation);
		}
		
		m_music = GameObject.Find ("MusicHolder(Clone)").GetComponent (typeof(MusicScript)) as MusicScript;
		m_sounds = GameObject.Find ("SoundHolder(Clone)").GetComponent (typeof(SoundsScript)) as SoundsScript;

		// The victory music starts in Awake, before Start applies the mute setting.
		m_music.PlayBGMVictory ();

		// Scale factors are locals here, since the rects are built once and never recomputed on
		// resize.
		float _normRatioX = Screen.width / (float)UIConstants.BASE_WIDTH;
		float _normRatioY = Screen.height / (float)UIConstants.BASE_HEIGHT;
		
		float _bufferX = UIConstants.BUFFER * _normRatioX;
		float _bufferY = UIConstants.BUFFER * _normRatioY;

		m_rectBg = new Rect (0, 0, Screen.width, Screen.height);

		m_victoryTxtRect = new Rect (0 * _bufferX, 20 * _bufferY, 480 * _normRatioX, 152 * _normRatioY);

		m_resultRects [COMBO_COUNT] = new Rect (30 * _bufferX, 115 * _bufferY, 250 * _normRatioX, 50 * _normRatioY);
		m_resultRects [SCORE_COUNT] = new Rect (30 * _bufferX, 130 * _bufferY, 250 * _normRatioX, 50 * _normRatioY);
		m_resultRects [FACEBOOK] = new Rect (15 * _bufferX, 150 * _bufferY, 83 * _normRatioX, 89 * _normRatioY);

		m_menuRects [0] = new Rect (45 * _bufferX, 150 * _bufferY, 100 * _normRatioX, 80 * _normRatioY);
		m_playAgainRects [0] = new Rect (80 * _bufferX, 150 * _bufferY, 100 * _normRatioX, 80 * _normRatioY);

		UIConstants.InitVictory();
		UIConstants.InitResults ();

		NetworkConnection.CheckConnection();

		// Ads appear only when the game is not the full version and the connection check just
		// above succeeded.
		if (!GameCoreScript.GetInstance().isFull && NetworkConnection.isConnected) {
			EvtarelExt.Ads.DisplayAds();
			EvtarelExt.Ads.ChangeAdsPos(80);
		}
	}

	void OnGUI ()
	{
		GUI.DrawTexture (m_rectBg, UIConstants.BG_VICTORY);
		
		// Stats are read from static fields on PlayerStatsScript, so they reflect the run that
		// just ended until something resets them.
		GUI.Label (m_resultRects [COMBO_COUNT], UIConstants.COMBO + ":" + PlayerStatsScript.MAX_COMBO, m_robinFilled30Style);
		GUI.Label (m_resultRects [SCORE_COUNT], UIConstants.SCORE + ":" + PlayerStatsScript.SCORE, m_robinFilled30Style);
		GUI.Label (m_victoryTxtRect, UIConstants.VICTORY_TXT, m_robinFilled70Style);

		// The share button is drawn only for a score above zero, so a zero score cannot be shared.
		if (PlayerStatsScript.SCORE > 0 && GUI.Button (m_resultRects [FACEBOOK], "", m_facebookBtnStyle)) {
			PlayButtonClick();
			AdsHandlerScript.ShareFB (PlayerStatsScript.SCORE, PlayerStatsScript.MAX_COMBO);
		}

		MenuButton ();	
		PlayAgainButton ();
		
	}

	private void MenuButton ()
	{
		// Style index 1 is the menu button and index 0 the play-again button, matching the texture
		// order in UIConstants.
		if (GUI.Button (m_menuRects [0], "", m_btnStyle [1])) {

			PlayButtonClick();
			Application.LoadLevel ("MainMenuScene");
		}
	}

	private void PlayAgainButton ()
	{
		if (GUI.Button (m_playAgainRects [0], "", m_btnStyle [0])) {
			PlayButtonClick();

			Application.LoadLevel ("GameScene");
		}
	}

	private void SetTextStyle ()
	{
		// Chooses the custom font when UIHelper allows it; otherwise both styles fall back to the
		// same 36-size font, keeping their alignments.
		if (UIHelper.useCustomFont) {
			m_robinFilled30Style = UIHelper.NewTextStyle (Color.yellow, UIHelper.MIDLEFT, "ROBINFILLED30_Hi", "ROBINFILLED30_Lo");
			m_robinFilled70Style = UIHelper.NewTextStyle (Color.yellow, UIHelper.MIDCENTER, "ROBINFILLED70_Hi", "ROBINFILLED70_Lo");
		} else {
			m_robinFilled30Style = UIHelper.NewTextStyle (Color.yellow, UIHelper.MIDLEFT, "ARIALUNI36_Hi", "ARIALUNI36_Lo");
			m_robinFilled70Style = UIHelper.NewTextStyle (Color.yellow, UIHelper.MIDCENTER, "ARIALUNI36_Hi", "ARIALUNI36_Lo");
		}
		
	}

	private void SetMenuButtonStyleValues ()
	{
		for (int j = 0; j < m_btnStyle.Length; j++) {
			m_btnStyle [j] = UIConstants.NewButtonStyle (new Texture2D[]{UIConstants.BTNS_VICTORY_NORMAL [j], UIConstants.BTNS_VICTORY_HIT [j]});
		}
		m_facebookBtnStyle = UIConstants.NewButtonStyle (UIConstants.BTN_FACEBOOK);
	}

	private void PlayButtonClick ()
	{
		// Mute is checked on each click, so a setting change reaches the click sound without
		// rebuilding anything.
		if (m_optionsSettings.muteSounds) {
			m_sounds.SoundsOff ();
		} else {
			m_sounds.PlayButtonClick ();
		}
	}


}
