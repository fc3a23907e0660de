/*
 * Pages through a set of tutorial images full-screen, with arrow buttons to move between them and,
 * on the second image, a yes button that loads the loading scene. Awake finds the existing music
 * and sound holders, switches the music off, computes the button rects and loads tutorial and
 * settings assets; Start builds the button styles.
 */
using UnityEngine;

public class GuiTutorialScript : MonoBehaviour
{

	private Rect m_rectBg;
	private Rect[] m_howToPlayMiscRect = new Rect[6];
	private int m_currentTutorialId = 0;
	private GUIStyle m_yesBtnStyle;
	private GUIStyle[] m_btnStyle = new GUIStyle[2];

	private MusicScript m_music;
	SoundsScript m_sounds;

	private float m_normRatioX,m_normRatioY;
	private float m_bufferX, m_bufferY;

	void Awake ()
	{
		// Both holders are looked up, not spawned, so they must already exist when this scene
		// opens.
		m_music = GameObject.Find ("MusicHolder(Clone)").GetComponent (typeof(MusicScript)) as MusicScript;
		m_sounds = GameObject.Find ("SoundHolder(Clone)").GetComponent (typeof(SoundsScript)) as SoundsScript;
		m_music.MusicOff ();

		m_normRatioX = Screen.width / (float)UIConstants.BASE_WIDTH;
		m_normRatioY = Screen.height / (float)UIConstants.BASE_HEIGHT;
		
		m_bufferX = UIConstants.BUFFER * m_normRatioX;
		m_bufferY = UIConstants.BUFFER * m_normRatioY;

		m_rectBg = new Rect (0, 0, Screen.width, Screen.height);

		m_howToPlayMiscRect [0] = new Rect (0 * m_bufferX, 0 * m_bufferY, Screen.width, Screen.height);
		
		// Rect 3 is the next arrow near the right edge, rect 4 the previous arrow at the left,
		// rect 5 the yes button near the bottom-right corner; slots 1 and 2 are not set.
		m_howToPlayMiscRect [3] = new Rect (Screen.width - 20 * m_bufferX, 75 * m_bufferX, 75 * m_normRatioX, 144 * m_normRatioY);
		m_howToPlayMiscRect [4] = new Rect (1 * m_bufferX, 80 * m_bufferX, 75 * m_normRatioX, 144 * m_normRatioY);
		m_howToPlayMiscRect [5] = new Rect (Screen.width - 40 * m_bufferX, Screen.height - 50 * m_bufferY, 126 * m_normRatioX, 101 * m_normRatioY);

		UIConstants.InitTutorial();
		UIConstants.InitSettings();

	}

	void Start ()
	{
		SetButtonStyle ();
	}

	void OnGUI ()
	{
		// The group spans the whole screen, so rects inside it keep their screen coordinates.
		GUI.BeginGroup (m_howToPlayMiscRect [0]);

		GUI.DrawTexture (m_rectBg, UIConstants.BG_TUTORIAL [m_currentTutorialId]);
		
		// Next is offered only before the last image and previous only after the first, so from
		// this path the index stays in range and the wrap branches in NextImage and PrevImage are
		// not reached.
		if (m_currentTutorialId < UIConstants.BG_TUTORIAL.Length - 1 && GUI.Button (m_howToPlayMiscRect [3], "", m_btnStyle [1])) {
			NextImage ();
			m_sounds.PlayButtonClick ();
		}

		if (m_currentTutorialId > 0 && GUI.Button (m_howToPlayMiscRect [4], "", m_btnStyle [0])) {
			m_sounds.PlayButtonClick ();
			PrevImage ();
		}

		// The yes button appears only on the image at index 1.
		if (m_currentTutorialId == 1 && GUI.Button (m_howToPlayMiscRect [5], "", m_yesBtnStyle)) {
			Application.LoadLevel ("LoadingScene");
			m_sounds.PlayButtonClick ();
		}

		GUI.EndGroup ();
		
	}

	private void NextImage ()
	{

		m_currentTutorialId ++;

		if (m_currentTutorialId >= UIConstants.BG_TUTORIAL.Length) {
			m_currentTutorialId = 0;
		}
	}

	private void PrevImage ()
	{
		m_currentTutorialId --;

		if (m_currentTutorialId < 0) {
			m_currentTutorialId = UIConstants.BG_TUTORIAL.Length - 1;
		}
	}

	private void SetButtonStyle ()
	{

		for (int j = 0; j < m_btnStyle.Length; j++) {
			// Arrow index 0 styles the previous button and index 1 the next button.
			m_btnStyle [j] = UIHelper.NewButtonStyle (new Texture2D[]{UIConstants.BTN_ARROW [j], null});
			m_yesBtnStyle= UIHelper.NewButtonStyle(UIConstants.BTN_YES);
		}

	}
}
