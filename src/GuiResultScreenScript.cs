/*
 * Shows the result screen: Awake scales the label rectangles to the screen, and OnGUI draws the
 * combo and score taken from PlayerStatsScript.
 */
using UnityEngine;

public class GuiResultScreenScript : MonoBehaviour {
	
	private const int CHICKEN_ICON = 0;
	private const int COMBO_COUNT = 1;
	private const int SCORE_COUNT = 2;
	private const int BACK = 3;
	
	private  Rect[] m_resultRects = new Rect[4];
	
	// Use this for initialization
	void Start () {
	}
	
	void Awake()
	{
		float normRatioX 	= (float)Screen.width / UIConstants.BASE_WIDTH;
		float normRatioY 	= (float)Screen.height / UIConstants.BASE_HEIGHT;
		
		float bufferX 		= UIConstants.BUFFER * normRatioX;
		float bufferY 		= UIConstants.BUFFER * normRatioY;
		
		m_resultRects[CHICKEN_ICON] = new Rect( 75 * bufferX, 30 * bufferY, 300 * normRatioX, 100 * normRatioY ) ;
		m_resultRects[COMBO_COUNT] = new Rect( 75 * bufferX, 60 * bufferY, 150 * normRatioX, 50 * normRatioY ) ;
		m_resultRects[SCORE_COUNT] = new Rect( 75 * bufferX, 90 * bufferY, 150 * normRatioX, 50 * normRatioY ) ;
	}
	
	void OnGUI()
	{
		// The text has no separator, so a combo of 12 shows as "Combo12".
		GUI.Label( m_resultRects[COMBO_COUNT], "Combo" + PlayerStatsScript.COMBO );
		GUI.Label( m_resultRects[SCORE_COUNT], "Score" + PlayerStatsScript.SCORE );
	}
}
