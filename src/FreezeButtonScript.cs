/*
 * Freeze button: loads its icon and cooldown textures, sets a 0.04 refill rate, then runs the
 * shared spell-button setup.
 */
using UnityEngine;

public class FreezeButtonScript : InGameSpellsScript 
{	
	protected override void Start()
	{
		m_frontTexture = Resources.Load("Textures/Button/inventory_freezeStone") as Texture2D;
		m_greyScaleTexture = Resources.Load("Textures/Button/freeze_stone_cooldown") as Texture2D;
		SetDuration(0.04f);
		base.Start();
	}
	
	protected override void FixedUpdate()
	{		
		base.FixedUpdate();
	}
}
