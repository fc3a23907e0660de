/*
 * Plays a timed splash: a full-screen background with smoke and glow layers stepped through a
 * sprite sheet eight screens wide. After 2.5 seconds of fixed updates it loads MainMenuScene.
 */
using UnityEngine;

public class SplashScript : MonoBehaviour 
{
	#region VARIABLES
	
	float m_timer = 2.5f;
	float m_frameTime = 0.033f;
	
	Rect m_rectBg;
	Rect m_rectSmokeGlow = new Rect();
	
	bool m_isAnim;
	
	#endregion
	
	#region STANDARD FUNCTIONS
	
	void Awake()
	{
		// Find returns null when no active object has this name, so the handler is created only
		// when none exists yet.
		if(!GameObject.Find("MenueAdHandler"))
		{
			Instantiate( new GameObject("MenueAdHandler"));
		}
		
		m_rectBg = new Rect(0, 0, Screen.width, Screen.height);
		m_rectSmokeGlow = new Rect(0, 0, Screen.width * 8, Screen.height * 8);

		UIConstants.InitSplashScreen();
	}
	
	void Start()
	{
		Resources.UnloadUnusedAssets();
		m_isAnim = true;
	}

	void OnGUI()
	{	
		GUI.DrawTexture(m_rectBg, UIConstants.IMG_BG);
		GUI.DrawTexture(m_rectSmokeGlow,UIConstants.IMG_SMOKE);
		GUI.DrawTexture(m_rectSmokeGlow,UIConstants.IMG_GLOW);
	}

	void FixedUpdate()
	{
		if(m_isAnim)
		{
			m_timer -= Time.fixedDeltaTime;

			m_frameTime -= Time.fixedDeltaTime;

			if(m_frameTime <= 0)
			{
				// Each step moves the sheet one screen width left; after eight steps x resets to 0
				// and y moves up one screen height, onto the next row.
				m_rectSmokeGlow.x -= Screen.width;
				
				if(m_rectSmokeGlow.x <= -Screen.width * 8 && m_rectSmokeGlow.y <= 0)
				{
					m_rectSmokeGlow.x = 0;
                   	m_rectSmokeGlow.y -= Screen.height;
				}
				
				m_frameTime = 0.033f;
			}
	
			if(m_timer < 0f)
			{
				m_timer = 2.5f;
				m_isAnim = false;
				
				m_rectSmokeGlow.x = 0;
				m_rectSmokeGlow.y = 0;
				
				// The timer counts fixedDeltaTime, so at 0.02 this fires after about 125 fixed
				// steps.
				Application.LoadLevel("MainMenuScene");	
			}
		}
	}
	
	#endregion
}
