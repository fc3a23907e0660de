/*
 * Shows a full-screen loading image and a text label while the game scene loads in the background.
 * Awake mutes the music on the object named "MusicHolder(Clone)", works out the screen scaling and
 * the label rectangle, prepares the tutorial data and picks a font style. Start then begins the
 * asynchronous load of "GameScene".
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
    private MusicScript m_music;

    private Rect m_rectBg;
    private Rect m_labelRect;

    private float m_normRatioX;
    private float m_normRatioY;

    private float m_bufferX;
    private float m_bufferY;

    private GUIStyle m_robinFilled20Style;

    private void Awake()
    {
        m_music = GameObject.Find("MusicHolder(Clone)").GetComponent(typeof(MusicScript)) 
            as MusicScript; 
        m_music.MusicOff();

        m_normRatioX = Screen.width / (float)UIConstants.BASE_WIDTH;
        m_normRatioY = Screen.height / (float)UIConstants.BASE_HEIGHT;

        m_bufferX = UIConstants.BUFFER * m_normRatioX;
        m_bufferY = UIConstants.BUFFER * m_normRatioY;

        m_rectBg = new Rect(0f, 0f, 
            Screen.width, Screen.height);
        // The label's position is a multiple of the scaled buffer and its size scales with the
        // screen, so on a screen twice the base size every value doubles.
        m_labelRect = new Rect(50 * m_bufferX, 90 * m_bufferY, 
            250 * m_normRatioX, 150 * m_normRatioY);    

        UIConstants.InitTutorial();
        SetTextStyleValues();
    }

    private void Start()
    {
        Application.LoadLevelAsync("GameScene");
    }

    private void OnGUI()
    {
        GUI.DrawTexture(m_rectBg, UIConstants.BG_LOADING_SCREEN);
        GUI.Label(m_labelRect, UIConstants.LOADING_TXT, m_robinFilled20Style);
    }

    private void SetTextStyleValues()
    {
        // Picks between two style names, each given as a "_Hi" and "_Lo" pair, depending on
        // UIHelper.useCustomFont.
        if (UIHelper.useCustomFont)
            m_robinFilled20Style = UIHelper.NewTextStyle(Color.white,
                UIHelper.TOPLEFT, "ROBINFILLED20_Hi", "ROBINFILLED20_Lo");
        else
            m_robinFilled20Style = UIHelper.NewTextStyle(Color.white,
                UIHelper.TOPLEFT, "ARIALUNI20_Hi", "ARIALUNI20_Lo");
    }
}
