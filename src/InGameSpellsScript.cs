/*
 * Base for the four-slot spell buttons. Start measures the screen once; every OnGUI call then
 * rebuilds the slot rectangles from that measurement, pushes them to CooldownScript through
 * SetProperties, tests a left click against the slot's hit box, and finally lets the base class
 * draw. A click that lands in the box enables the spell only if it is idle and its type string is
 * recognised. Subclasses must set the two textures in their Start before calling base.Start.
 */
using UnityEngine;

public class InGameSpellsScript : CooldownScript 
{
	/// <summary>
	/// Threshold on the sum of 11% of screen width and 18% of screen height. For 800x480 the sum is
	/// 88 + 86.4 = 174.4, above 111, so hi-res; for 480x320 it is 52.8 + 57.6 = 110.4, so not.
	/// </summary>
	private const int BASE_RATIO = 111;			// Base ratio for hi res background
	private float m_normRatioX;					// Normalized x-screen
	private float m_normRatioY;					// Normalized y-screen
	
	/// <summary>
	/// Chooses the drawn slot width: 1.2 times m_normRatioX when true, 0.85 times when false.
	/// </summary>
	private bool m_hiRes{ get; set; }			// Check display resolution
	protected Texture2D m_frontTexture;		// Front Texture
	protected Texture2D m_greyScaleTexture;	// Cooldown Texture
	
	private Rect m_frontRect = new Rect();	// Front Rect
	private Rect m_greyScaleRect = new Rect();// Cooldown Texture
	/// <summary>
	/// Expected to be 1 to 4; any other value leaves both rects unchanged.
	/// </summary>
	private int m_index;						// position of spell
	private string m_spellType;					// spell type
	
	#region Unity Methods
	/// <summary>
	/// Resets the in game ratios.
	/// </summary>
	void Awake()
	{
		// Zeroed here and set for real in Start.
		m_normRatioX = 0.0f;
		m_normRatioY = 0.0f;
		m_hiRes = ( false );
	}
	
	/// <summary>
	/// Gets the display dimensions.
	/// </summary>
	protected virtual void Start()
	{
		// Subclasses assign their textures before calling this.
		GetDisplayDimensions();
	}
	
	#endregion
	
	#region Methods
	
	/// <summary>
	/// Gets the display dimensions.
	/// </summary>
	private void GetDisplayDimensions()
	{
		// Read only once, at Start, so a later change in screen size does not move the buttons.
		m_normRatioX = Screen.width * 0.11f;
		m_normRatioY = Screen.height * 0.18f;
		
		m_hiRes = ( ( m_normRatioX + m_normRatioY ) > BASE_RATIO );
	}
	
	/// <summary>
	/// Sets the position of the button for updating
	/// </summary>
	/// <param name="p_index">p_index.</param>
	public void SetPos(int p_index)
	{
		m_index = p_index;
	}
	
	/// <summary>
	/// Checks which powerup it will use
	/// </summary>
	/// <param name="p_spellType">p_spell type.</param>
	public void SetSpellType(string p_spellType)
	{
		m_spellType = p_spellType;
	}
	
	/// <summary>
	/// Sets the position from the get go
	/// </summary>
	public void SetPosition()
	{
		// Slots 1 and 2 sit in the left column at 0.1 of m_normRatioX, slots 3 and 4 at 7.5; slots
		// 1 and 3 sit at 0.55 of m_normRatioY, 2 and 4 at 1.1; all are 0.45 high. On 800x480, slot
		// 1 is at (8.8, 47.52), 105.6 wide and 38.88 high. Both rects are equal, so the icon lies
		// on top of its background.
		switch(m_index)
		{
		case 1:
			m_frontRect = new Rect(
						m_normRatioX * 0.1f,
						m_normRatioY * 0.55f,
						m_hiRes == true? m_normRatioX * 1.2f : m_normRatioX * 0.85f,
						m_normRatioY * 0.45f
						);
			m_greyScaleRect = new Rect(
						m_normRatioX * 0.1f, 
						m_normRatioY * 0.55f,
						m_hiRes == true? m_normRatioX * 1.2f : m_normRatioX * 0.85f,
						m_normRatioY * 0.45f 
						);
			break;
		case 2:
			m_frontRect = new Rect(
						m_normRatioX * 0.1f,
						m_normRatioY * 1.1f,
						m_hiRes == true? m_normRatioX * 1.2f : m_normRatioX * 0.85f,
						m_normRatioY * 0.45f
						);
			m_greyScaleRect = new Rect(
						m_normRatioX * 0.1f, 
						m_normRatioY * 1.1f,
						m_hiRes == true? m_normRatioX * 1.2f : m_normRatioX * 0.85f,
						m_normRatioY * 0.45f 
						);
			break;
		case 3:
			m_frontRect = new Rect(
						m_normRatioX * 7.5f,
						m_normRatioY * 0.55f,
						m_hiRes == true? m_normRatioX * 1.2f : m_normRatioX * 0.85f,
						m_normRatioY * 0.45f
						);
			m_greyScaleRect = new Rect(
						m_normRatioX * 7.5f, 
						m_normRatioY * 0.55f,
						m_hiRes == true? m_normRatioX * 1.2f : m_normRatioX * 0.85f,
						m_normRatioY * 0.45f 
						);
			break;
		case 4:
			m_frontRect = new Rect(
						m_normRatioX * 7.5f,
						m_normRatioY * 1.1f,
						m_hiRes == true? m_normRatioX * 1.2f : m_normRatioX * 0.85f,
						m_normRatioY * 0.45f
						);
			m_greyScaleRect = new Rect(
						m_normRatioX * 7.5f, 
						m_normRatioY * 1.1f,
						m_hiRes == true? m_normRatioX * 1.2f : m_normRatioX * 0.85f,
						m_normRatioY * 0.45f 
						);
			break;
		}
		// The slot height is passed as the base class's normalized Y, which it scales by the
		// refill fraction so the front icon grows up from the bottom as the cooldown fills.
		SetProperties( m_frontTexture, m_greyScaleTexture, m_frontRect, m_greyScaleRect, m_normRatioY * 0.45f );
	}
	
	/// <summary>
	/// Checks the type of spell
	/// </summary>
	/// <returns><c>true</c>, if spell type was checked, <c>false</c> otherwise.</returns>
	private bool CheckSpellType()
	{
		// Only these five exact strings return true; null or any other value returns false, so the
		// button never enables.
		bool check = false;
		
		switch( m_spellType )
		{
		case "FIRE":
			check = true; 
			break;
		case "FREEZE":
			check = true; 
			break;
		case "LIGHTNING":
			check = true; 
			break;
		case "MUD":
			check = true;
			break;
		case "ULTIMATE_STONE":
			check = true;
			break;
		}
		return check;
	}
	
	/// <summary>
	/// Button pressed.
	/// </summary>
	private void ButtonPressed()
	{
		// Ignored while m_isEnabled is true, which covers both the active time and the refill
		// until the base class clears it.
		if( !m_isEnabled && CheckSpellType() )
		{
			SetEnable( true );
		}
	}
	
	#endregion
	
	
	/// <summary>
	/// OnPress Events
	/// </summary>
	public override void OnGUI()
	{ 
		// Rebuilt on every GUI event so the base class always draws with current rects.
		SetPosition();
		
		// OnGUI can run several times in one frame while GetMouseButtonDown stays true for that
		// frame; the m_isEnabled guard in ButtonPressed makes the repeat calls do nothing.
		if( GameCoreScript.GetInstance().state == Constants.STATE_RUNNING && Input.GetMouseButtonDown(0) )
		{
				switch( m_index )
				{
				case 1:
					// Input.mousePosition counts y from the bottom while the rects count from the
					// top, so each vertical bound is Screen.height minus the rect edge. The
					// horizontal bound uses the 1.2 width factor in every case.
					if( Input.mousePosition.x > ( m_normRatioX * 0.1f ) &&
						Input.mousePosition.x < ( m_normRatioX * 0.1f + m_normRatioX * 1.2f ) &&
						Input.mousePosition.y < Screen.height - m_normRatioY * 0.55f &&
						Input.mousePosition.y > Screen.height - m_normRatioY * 0.55f - m_normRatioY * 0.45f )
					{
						ButtonPressed();
					}
					break;
				case 2:
					if( Input.mousePosition.x > ( m_normRatioX * 0.1f ) &&
						Input.mousePosition.x < ( m_normRatioX * 0.1f + m_normRatioX * 1.2f ) &&
						Input.mousePosition.y < Screen.height - m_normRatioY * 1.1f &&
						Input.mousePosition.y > Screen.height - m_normRatioY * 1.1f - m_normRatioY * 0.45f )
					{
					ButtonPressed();
					}
					break;
				case 3:
					if( Input.mousePosition.x > ( m_normRatioX * 7.5f ) &&
						Input.mousePosition.x < ( m_normRatioX * 7.5f + m_normRatioX * 1.2f ) &&
						Input.mousePosition.y < Screen.height - m_normRatioY * 0.55f &&
						Input.mousePosition.y > Screen.height - m_normRatioY * 0.55f - m_normRatioY * 0.45f )
					{
					ButtonPressed();
					}
					break;
				case 4:
					if( Input.mousePosition.x > ( m_normRatioX * 7.5f ) &&
						Input.mousePosition.x < ( m_normRatioX * 7.5f + m_normRatioX * 1.2f ) &&
						Input.mousePosition.y < Screen.height - m_normRatioY * 1.1f &&
						Input.mousePosition.y > Screen.height - m_normRatioY * 1.1f - m_normRatioY * 0.45f )
					{
					ButtonPressed();
					}
					break;
				}
		}
		// Drawing happens after the click check, so a press shows its enabled state in the same
		// pass.
		base.OnGUI();
	}
}
