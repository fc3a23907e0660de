using UnityEngine;

/// <summary>
/// This base class handles one spell slot. An active power first counts down POWER_DURATION. After
/// that m_duration rises from 0 to 1 while the icon fills, and the slot is re-enabled once it
/// reaches 1.
/// </summary>
public class CooldownScript : MonoBehaviour 
{
	#region Private Class Variables

	private Texture2D m_frontText = null;			// Front Texture
	private Texture2D m_greyScaleText = null;		// BackGround Texture
	private Rect m_frontSpellRect = new Rect();		// Front Rect for the UI
	private Rect m_greyScaleSpellRect = new Rect();	// Background Rect for the UI
	/// <summary>
	/// This value runs from 0 to 1 and is the filled fraction of the cooldown icon.
	/// </summary>
	private float m_duration = 0.0f;				// Recurring counter for depleting cooldown
	private float m_durationTime = Constants.POWER_DURATION;// Duration of how long the special lasts until cooldown
	private float m_normY = 0.0f;					// Normalized y screen for easy calculaton
	private float m_time = 0.0f; 					// Cooldown time
	public bool m_isEnabled = false;				// Check if enabled or not
	private float m_timer = 0f;
	private bool m_isNotReady = false;
	private int equipCheck = 0;
	
	#endregion
	
	public bool notReady { get { return m_isNotReady; }}
	
	#region Public Class Methods
	/// <summary>
	/// Sets the properties for the in game spells
	/// </summary>
	/// <param name="p_frontText">Front Texture</param>
	/// <param name="p_greyScaleText">Background Texture</param>
	/// <param name="p_frontRect">Front Rect for the UI</param>
	/// <param name="p_greyScaleRect">Background Rect for the UI</param>
	/// <param name="p_normalizedY">Normalized y-screen for easier drawing</param>
	public void SetProperties(Texture2D p_frontText, Texture2D p_greyScaleText, Rect p_frontRect, Rect p_greyScaleRect, float p_normalizedY)
	{
		m_frontText = p_frontText;
		m_greyScaleText = p_greyScaleText;
		m_frontSpellRect = p_frontRect;
		m_greyScaleSpellRect = p_greyScaleRect;
		m_normY = p_normalizedY;
	}
	
	/// <summary>
	/// Sets the boolean for enabling the spell
	/// </summary>
	/// <param name="p_isEnabled">true or false</param>
	public void SetEnable(bool p_isEnabled)
	{
		
		m_isEnabled = p_isEnabled;
		// notReady stays true until the countdown has run out and the bullet type has been reset.
		m_isNotReady = true;
		m_durationTime = Constants.POWER_DURATION;
		m_duration = 0.0f;
		equipCheck = 0;
	}
	
	/// <summary>
	/// Sets the depleting duration timer.
	/// </summary>
	/// <param name="p_duration">Cooldown timer</param>
	public void SetDuration(float p_duration)
	{
		m_time = p_duration;
	}
	#endregion
	
	#region Unity Methods
	/// <summary>
	/// Uses FixedUpdate for calculation precision
	/// </summary>
	protected virtual void FixedUpdate()
	{
		// No timers advance while waveState is 1, so the countdown is frozen in that state.
		if( GameCoreScript.GetInstance().waveState != Constants.END_WAVE )
			if (m_isEnabled && m_durationTime > 0f)
			{
				m_durationTime -= Time.deltaTime;
			}
			else if(m_durationTime <= 0f)
			{
				// Resets a spell stone (1..4) or the ultimate stone (above ODIN_TYPE), unless a
				// power-up is on.
				if(!GameCoreScript.GetInstance().isPowerUp && equipCheck <= 0 && 
					(PlayerStatsScript.POWER_TYPE > Constants.NORMAL_TYPE && PlayerStatsScript.POWER_TYPE <= Constants.GROUND_TYPE || 
					PlayerStatsScript.POWER_TYPE > Constants.ODIN_TYPE))
				{
					// The counter makes the reset to bullet type 0 happen once per activation;
					// SetEnable clears it again.
					equipCheck++;
					m_isNotReady = false;
					GameCoreScript.GetInstance().EquipBulletType(Constants.NORMAL_TYPE);
				}
				// The fill rate is m_time per second. With 0.04 and a fixed step of 0.02 s, the
				// icon fills in about 25 s.
				m_duration += Time.deltaTime * m_time;
			}
	}
	
	/// <summary>
	/// OnGUI Updates all GUI spell related
	/// </summary>
	public virtual void OnGUI()
	{
		if( GameCoreScript.GetInstance().waveState != Constants.END_WAVE && 
			GameCoreScript.GetInstance().state!= Constants.STATE_GAMEOVER )
		{
			if( m_frontText == null || m_greyScaleText == null)
				return;
			// The icons only appear after a delay: at half speed, m_timer reaches 0.4 after about
			// 0.8 s of calls to OnGUI.
			m_timer += Time.deltaTime *.5f;
			if(m_timer >= .4f)
			{
			// Draw the Background Icon
			Graphics.DrawTexture( 	
				m_greyScaleSpellRect,
				m_greyScaleText, 
				new Rect(0.0f,0.0f,1.0f,1.0f), 0, 0, 0, 0);
			
			// Calculation for the front icon
			if( m_isEnabled && m_durationTime <= 0f )
			{
				if(m_duration > 1.0f)
				{
					m_duration = 0.0f;
					m_isEnabled = false;
				}
				// The fill is drawn from the bottom up. With m_normY = 45 and a height of 0.25,
				// the top edge is 33.75 px lower and a quarter of the texture shows.
				float height = m_duration;
				float normY = (1.0f - height) * m_normY;
				
				Graphics.DrawTexture(
					new Rect(
						m_frontSpellRect.x,
						m_frontSpellRect.y + normY,
						m_frontSpellRect.width,
						m_frontSpellRect.height - normY),
					m_frontText, 
					new Rect(0.0f, 0.0f,1.0f, 1.0f* height), 0, 0, 0, 0);
			}
			else
			{
				Graphics.DrawTexture( 
					m_frontSpellRect,
					m_frontText, 
					new Rect(0.0f, 0.0f,1.0f, 1.0f), 0, 0, 0, 0);
			}
			}
		}
	}
	#endregion
}
