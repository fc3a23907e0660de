/*
 * Draws two settings-screen overlays with Unity's immediate-mode GUI: a feedback panel with Send
 * and Close buttons, and a paged how-to-play slideshow. Awake turns base-resolution layout numbers
 * into screen rectangles, and Start finds the sound player and builds the styles, so the draw
 * methods must not run before Start. Each draw method renders one frame per OnGUI call and sets
 * the shared popup flag while it draws. When dismissed, it clears its own flag and the shared one,
 * and the properties let the caller open and query both overlays.
 */
using UnityEngine;

public class PopUpSettingsScript : MonoBehaviour
{
	/// <summary>
	/// Index 0 is the full-screen group. Index 2 is the back button and indices 3 and 4 are the
	/// right and left arrows.
	/// </summary>
	private Rect[] m_howToPlayMiscRect = new Rect[5];
	private Rect[] m_feedBackRects = new Rect[6];
	
	private Rect m_rectBg;

	private GUIStyle[] m_btnArrowStyle = new GUIStyle[2];
	private GUIStyle m_robinFilled30Style, m_robinFilled20Style;
	private GUIStyle m_backBtnStyle, m_sendCloseBtnStyle;
	
	private bool m_isShowPopup, m_isShowFeedbackPopup, m_isShowTutorialPopup;
	
	private float m_normRatioX,m_normRatioY,m_bufferX,m_bufferY;
	/// <summary>
	/// This is the current slideshow page. It is not reset when the tutorial closes, so reopening
	/// it resumes on the same page.
	/// </summary>
	private int   m_currentTutorialId;
	private SoundsScript m_sounds;

	private void Awake()
	{
		m_normRatioX = Screen.width / (float)UIConstants.BASE_WIDTH;
		m_normRatioY = Screen.height / (float)UIConstants.BASE_HEIGHT;
		m_bufferX = UIConstants.BUFFER * m_normRatioX;
		m_bufferY = UIConstants.BUFFER * m_normRatioY;

		// The full-screen rect that each tutorial image is stretched over.
		m_rectBg = new Rect(0, 0, Screen.width, Screen.height);

		// feedback
		m_feedBackRects[0] = GeneratedRect(5.0f, 5.0f, 446.0f, 700.0f);
		m_feedBackRects[1] = GeneratedRect(0.0f, 0.0f, 446.0f, 700.0f);
		m_feedBackRects[2] = GeneratedRect(0.0f, 15.0f, 446.0f, 100.0f);
		m_feedBackRects[3] = GeneratedRect(5.0f, 37.0f, 400.0f, 400.0f);
		m_feedBackRects[4] = GeneratedRect(15.0f, 155.0f, 117.0f, 52.0f);
		m_feedBackRects[5] = GeneratedRect(60.0f, 155.0f, 117.0f, 52.0f);

		m_howToPlayMiscRect[0] = new Rect ( 0.0f * m_bufferX, 0.0f * m_bufferY, Screen.width, Screen.height);
		m_howToPlayMiscRect[1] = new Rect ( 0.0f * m_bufferX, 0.0f * m_bufferY, 480.0f * m_normRatioX, 800.0f * m_normRatioY);
		// Anchored to the bottom-right corner by offsetting back from Screen.width and
		// Screen.height in BUFFER units.
		m_howToPlayMiscRect[2] = new Rect ( Screen.width - 40.0f * m_bufferX, Screen.height-25.0f * m_bufferY, 126.0f * m_normRatioX, 101.0f * m_normRatioY
				);
		m_howToPlayMiscRect[3] = new Rect ( Screen.width - 20.0f * m_bufferX, 75.0f * m_bufferX, 80.0f * m_normRatioX, 144.0f * m_normRatioY );
		m_howToPlayMiscRect[4] = new Rect ( 1.0f * m_bufferX, 80.0f * m_bufferX, 75.0f * m_normRatioX, 144.0f * m_normRatioY );
	}
	
	private void Start ()
	{
		m_sounds = GameObject.Find("SoundHolder(Clone)").GetComponent(typeof(SoundsScript)) as SoundsScript;
		SetTextStyleValues();
		SetMenuButtonStyleValues ();
	}

	/// <summary>
	/// Left and top are in scaled BUFFER units, and width and height in base pixels scaled by the
	/// screen ratio.
	/// </summary>
	private Rect GeneratedRect(float p_left, float p_top, float p_width, float p_height)
	{
		return new Rect(p_left * m_bufferX, p_top * m_bufferY,
		                p_width * m_normRatioX, p_height * m_normRatioY);
	}
	
	/// <summary>
	/// Feedback panel. Send opens the platform email composer with an empty body through the plugin
	/// and leaves the panel open, while Close clears both flags.
	/// </summary>
	public void FeedBack()
	{
		m_isShowPopup = true;
		GUI.BeginGroup(m_feedBackRects[0]);
		GUI.DrawTexture(m_feedBackRects[1], UIConstants.BG_FEEDBACK);
		GUI.Label(m_feedBackRects[2], string.Empty + UIConstants.FEEDBACK_TXT, m_robinFilled30Style);
		GUI.Box(m_feedBackRects[3], string.Empty + UIConstants.FEEDBACK_MSG, m_robinFilled20Style);

		// The button background comes from texture pair 10 and is rebuilt on every call.
		Texture2D[] tX = new Texture2D[] { UIConstants.BTNS_MAINMENU_NORMAL[10], UIConstants.BTNS_MAINMENU_HIT[10] };
		GUIStyle bgButtonStyle = UIHelper.NewButtonStyle(tX);
		if(GUI.Button(m_feedBackRects[4], string.Empty,bgButtonStyle))
		{
			m_sounds.PlayButtonClick();
			EtceteraAndroid.showEmailComposer("support@games.example", "Slingshot Game Support", string.Empty, true);
		}
		GUI.Label(m_feedBackRects[4], UIConstants.SEND_TXT, m_sendCloseBtnStyle);

		if(GUI.Button(m_feedBackRects[5], string.Empty,bgButtonStyle))
		{
			m_sounds.PlayButtonClick();
			m_isShowFeedbackPopup = false;
			m_isShowPopup = false;
		}
		GUI.Label(m_feedBackRects[5], UIConstants.CLOSE_TXT, m_sendCloseBtnStyle);

		GUI.EndGroup();
	}
	
	/// <summary>
	/// Draws the current page full-screen. The index check comes before GUI.Button in each
	/// condition, so on the last page the right arrow is neither drawn nor clickable, and on page 0
	/// the same holds for the left arrow.
	/// </summary>
	public void Tutorial()
	{
		m_isShowPopup = true;
		GUI.BeginGroup(m_howToPlayMiscRect[0]);
		GUI.DrawTexture(m_rectBg, UIConstants.BG_TUTORIAL[m_currentTutorialId]);
		
		if(m_currentTutorialId < UIConstants.BG_TUTORIAL.Length-1 &&
		   GUI.Button(m_howToPlayMiscRect[3], string.Empty, m_btnArrowStyle[1]))//arrow_R
		{
			NextImage();
			m_sounds.PlayButtonClick();
		}
		
		if(m_currentTutorialId > 0 && GUI.Button(m_howToPlayMiscRect[4], string.Empty, m_btnArrowStyle[0]))//arrow_L
		{
			m_sounds.PlayButtonClick();
			PrevImage();
		}
		
		// The back button or Escape closes the slideshow but leaves the page index where it is.
		if(GUI.Button(m_howToPlayMiscRect[2], string.Empty, m_backBtnStyle)  || Input.GetKeyDown(KeyCode.Escape))//btn_back
		{
			m_isShowTutorialPopup = false;
			m_isShowPopup = false;
			m_sounds.PlayButtonClick();
		}
		
		GUI.EndGroup();
	}

	/// <summary>
	/// Advances one page and wraps to 0 past the end; with 4 pages, index 3 becomes 4 and wraps to
	/// 0.
	/// </summary>
	private void NextImage()
	{
		m_currentTutorialId++;
		if(m_currentTutorialId >= UIConstants.BG_TUTORIAL.Length)
		{
			m_currentTutorialId = 0; 
		}
	}
	
	/// <summary>
	/// Steps back one page and wraps from -1 to the last index; with 4 pages, 0 becomes 3.
	/// </summary>
	private void PrevImage()
	{
		m_currentTutorialId--;
		if(m_currentTutorialId < 0)
		{
			m_currentTutorialId = UIConstants.BG_TUTORIAL.Length-1; 
		}
	}

	/// <summary>
	/// Only the custom-font branch enables word wrap and 3-pixel side padding on the Send and Close
	/// caption style.
	/// </summary>
	private void SetTextStyleValues()
	{
		if(UIHelper.useCustomFont)
		{
			m_sendCloseBtnStyle =
				UIHelper.NewTextStyle(Color.black, TextAnchor.MiddleCenter, "ROBINFILLED20_Hi", "ROBINFILLED20_Lo");
			m_sendCloseBtnStyle.wordWrap = true;
			m_sendCloseBtnStyle.padding.left = 3;
			m_sendCloseBtnStyle.padding.right = 3;
			m_robinFilled30Style =
				UIHelper.NewTextStyle(Color.white, UIHelper.MIDCENTER, "ROBINFILLED30_Hi", "ROBINFILLED30_Lo");
			m_robinFilled20Style =
				UIHelper.NewTextStyle(Color.white, UIHelper.MIDCENTER, "ROBINFILLED20_Hi", "ROBINFILLED20_Lo");
		}
		else
		{
			m_robinFilled30Style =
				UIHelper.NewTextStyle(Color.white, UIHelper.MIDCENTER, "ARIALUNI36_Hi", "ARIALUNI36_Lo");
			m_robinFilled20Style =
				UIHelper.NewTextStyle(Color.white, UIHelper.MIDCENTER, "ARIALUNI16_Hi", "ARIALUNI16_Lo");
			m_sendCloseBtnStyle =
				UIHelper.NewTextStyle(Color.black, TextAnchor.MiddleCenter, "ARIALUNI16_Hi", "ARIALUNI16_Lo");
		}
	}

	/// <summary>
	/// Index 0 of the arrow styles is the left arrow and index 1 the right, matching their use in
	/// Tutorial; each passes null as the second texture.
	/// </summary>
	private void SetMenuButtonStyleValues ()
	{
		m_backBtnStyle = UIHelper.NewButtonStyle(UIConstants.BTN_BACK);

		for(int i = 0, j = m_btnArrowStyle.Length; i < j; i++)
		{
			m_btnArrowStyle[i] = UIHelper.NewButtonStyle(new Texture2D[] { UIConstants.BTN_ARROW[i], null });
		}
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

	public bool showTutorial
	{
		get
		{
			return m_isShowTutorialPopup;
		}
		set
		{
			m_isShowTutorialPopup = value;	
		}
	}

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
	
}
