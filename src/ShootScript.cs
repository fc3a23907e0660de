/*
 * Runs a slingshot. Each frame it reads the pointer while the game is running and the wave has not
 * ended, aims the slingshot toward a clamped point, and on release launches a bullet object in the
 * direction this object faces. Awake finds the scene objects by tag. Start then sets up the
 * materials, the animation, the default bullet and the launch force, and starts a loop that calls
 * TouchControl every frame. Firing calls SetPowers to pick the bullet object from
 * PlayerStatsScript.POWER_TYPE, and PowerCondition to spend ammo or power-up charges. m_lastShot
 * and m_isSlinghit carry the cooldown and grab state between frames.
 */
using UnityEngine;
using System.Collections;

public class ShootScript : MonoBehaviour {

	private GameObject m_slingHit;
	
	private GameObject m_slingshot;
	private GameObject m_slingshotHolder;
	
	private GameObject m_bulletType;
	private GameObject m_bulletType1;
	private GameObject m_bulletType2;
	
	private Animation m_slingshotAnim;
	
	private GameCoreScript m_coreScript;
	private GameSfxScript m_sfxScript;
	
	private BulletAtlasScript m_bulletAtlas;
	
	private float m_force;
	
	/// <summary>
	/// Minimum seconds between shots: after a shot at t=10.0, firing input is ignored until
	/// Time.time exceeds 10.25.
	/// </summary>
	private float m_fireFreq = 0.25f;
	private float m_lastShot;
	
	private Transform m_materialSlingHolder;
	private Transform m_materialRhandHolder;
	
	private Vector3 m_pointer;
	private Ray m_ray;
	/// <summary>
	/// Set when a touch ray hits the SlingHit collider. Cleared after a non-scatter shot or when
	/// the cooldown or no-grab branch runs.
	/// </summary>
	private bool m_isSlinghit;
	private RaycastHit m_raycastHit;

	/// <summary>
	/// Start reads m_slingshot, m_coreScript and m_bulletAtlas, so these tag lookups must finish
	/// here, before Start runs.
	/// </summary>
	void Awake() {
		m_coreScript = GameCoreScript.GetInstance();
		m_slingHit = GameObject.FindWithTag("SlingHit");
		
		m_bulletAtlas = GameObject.FindWithTag("BulletHolder").GetComponent(typeof(BulletAtlasScript)) as BulletAtlasScript;
		
		m_slingshot = GameObject.FindWithTag("Slingshot");
		m_slingshotHolder = GameObject.FindWithTag("SlingshotHolder");
	}
	
	IEnumerator Start () {	
		// The ?? keeps a reference that is already assigned and does the tag lookup only when the
		// field is null.
		m_sfxScript = m_sfxScript ?? GameObject.FindWithTag("GameSfx").GetComponent(typeof(GameSfxScript)) as GameSfxScript;
		
		m_materialSlingHolder = m_slingshot.transform.FindChild("Slingshot");
		m_materialRhandHolder = m_slingshot.transform.FindChild("Rhand");
		
		// Both the sling and right-hand meshes get the same material, NORMAL or ULTIMATE, chosen
		// by the core script's isFull flag.
		if( !m_coreScript.isFull ){
			m_materialSlingHolder.renderer.material = Constants.SLINGSHOT_NORMAL;
			m_materialRhandHolder.renderer.material = Constants.SLINGSHOT_NORMAL;
		}else{
			m_materialSlingHolder.renderer.material = Constants.SLINGSHOT_ULTIMATE;
			m_materialRhandHolder.renderer.material = Constants.SLINGSHOT_ULTIMATE;
		}
		
		m_slingshotAnim = m_slingshot.transform.animation;
		m_slingshotAnim.wrapMode = WrapMode.Default;
		m_slingshotAnim.CrossFade("Idle");
		
		m_bulletType = m_bulletAtlas.normal;
		
		// Launch speed: a fired bullet's velocity is transform.forward scaled by 70.
		m_force = 70f;

		m_coreScript.EquipBulletType(Constants.NORMAL_TYPE);
		
		yield return StartCoroutine(CoStart());
	}
	
	IEnumerator CoStart(){
		// Each frame this loop starts a new CoUpdate coroutine. CoUpdate runs TouchControl at
		// once, so input is polled once per frame.
		while(true){
			yield return null;
			StartCoroutine(CoUpdate());
		}	
	}
	
	IEnumerator CoUpdate(){	

		TouchControl();
		
		yield return null;
	}
	
	/// <summary>
	/// Unlike TouchControl, this path needs no grab on the SlingHit collider: any mouse input is
	/// handled once the cooldown has passed.
	/// </summary>
	void MouseControl(){
		
		if( m_coreScript.state == Constants.STATE_RUNNING 
			&& m_coreScript.waveState != Constants.END_WAVE ){
				
			m_pointer = Camera.main.ScreenToWorldPoint((new Vector3(Input.mousePosition.x,Input.mousePosition.y,10)));
			
			if( Time.time > m_lastShot + m_fireFreq){
				
				if( Input.GetMouseButtonDown(0) ){
					m_slingshotAnim.CrossFade("Reload");
	
				}else if( Input.GetMouseButton(0) ){
					
					// The pointer's x is negated and clamped to [-8, 8]. For example, a pointer at
					// x=12 gives -12, clamped to -8, so the target is (-8, 3.5, -10).
					float minwidth = -8f;
					float maxwidth = 8f;
					
					m_slingshotHolder.transform.LookAt(
						new Vector3(Mathf.Clamp(-m_pointer.x, minwidth, maxwidth), 3.5f, -10f ));
										
					transform.LookAt(
						new Vector3(Mathf.Clamp(-m_pointer.x, minwidth, maxwidth), 3.5f, -10f ));
											
				}else if ( Input.GetMouseButtonUp(0) && m_slingshotAnim.Play("Reload") ){
	
					SetPowers();	
					m_lastShot = Time.time;
					m_slingshotAnim.CrossFade("Shoot");
					
					PowerCondition();
					
					if( PlayerStatsScript.POWER_TYPE == Constants.BURST_TYPE ){
							m_sfxScript.PlaySfxSlingshotBurst();
		
					}else{
							m_sfxScript.PlaySfxSlingshotNormal();
					}
					
					if( PlayerStatsScript.POWER_TYPE == Constants.SCATTER_TYPE ){
						ScatterShot();
					}else{
						
						m_bulletType.transform.position = gameObject.transform.position;
						m_bulletType.SetActiveRecursively(true);
						m_bulletType.rigidbody.velocity = transform.forward * m_force;
						
						SetPowers();
						
						m_isSlinghit = false;			
					}
				}else{
					
					m_slingshotAnim.CrossFade("Idle");
					m_isSlinghit = false;
				}
			}
		}
	}
	
	/// <summary>
	/// A press starts the Reload animation and holding aims. Release fires only while the SlingHit
	/// grab flag is set and the cooldown has passed.
	/// </summary>
	void TouchControl(){
		
		if( m_coreScript.state == Constants.STATE_RUNNING 
			&& m_coreScript.waveState != Constants.END_WAVE ){
		
			// touch
			if(Input.touchCount > 0){
				Touch touch = Input.GetTouch(0);
				
				m_ray = Camera.main.ScreenPointToRay(touch.position);
				// Rays reach at most 100 units. Only a hit on the SlingHit object's own collider
				// counts as grabbing the sling.
				if(Physics.Raycast(m_ray, out m_raycastHit, 100) &&  m_raycastHit.collider == m_slingHit.collider){
					m_isSlinghit = true;
				}
			}
			
			// Cooldown is checked before the pointer is read. Inside the cooldown the else branch
			// idles the animation and drops the grab, so the sling must be touched again after
			// each shot.
			if( m_isSlinghit && Time.time > m_lastShot + m_fireFreq){
				
				
				m_pointer = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
				
				if( Input.GetMouseButtonDown(0) ){
					m_slingshotAnim.CrossFade("Reload");
	
				}else if( Input.GetMouseButton(0) ){
					
					float minwidth = -8f;
					float maxwidth = 8f;
					
					m_slingshotHolder.transform.LookAt(
						new Vector3(Mathf.Clamp(-m_pointer.x, minwidth, maxwidth), 3.5f, -10f ));
	
					transform.LookAt(
						new Vector3(Mathf.Clamp(-m_pointer.x, minwidth, maxwidth), 3.5f, -10f ));
											
				}else if ( Input.GetMouseButtonUp(0) && m_slingshotAnim.Play("Reload") ){
	
					// SetPowers runs before PowerCondition, so the bullet object comes from the
					// power type as it stood before any ammo is spent.
					SetPowers();		
					m_lastShot = Time.time;
					m_slingshotAnim.CrossFade("Shoot");
					
					PowerCondition();
					
					if( PlayerStatsScript.POWER_TYPE == Constants.BURST_TYPE ){
							m_sfxScript.PlaySfxSlingshotBurst();
		
					}else{
							m_sfxScript.PlaySfxSlingshotNormal();
					}
					
					if( PlayerStatsScript.POWER_TYPE == Constants.SCATTER_TYPE ){
						ScatterShot();
					}else{
						
						// The chosen bullet object is moved to the slingshot's position, activated
						// with its children, and given its launch velocity.
						m_bulletType.transform.position = gameObject.transform.position;
						m_bulletType.SetActiveRecursively(true);
						m_bulletType.rigidbody.velocity = transform.forward * m_force;
						
						SetPowers();
						
						m_isSlinghit = false;			
					}
				}
			}else{
				
				m_slingshotAnim.CrossFade("Idle");
				m_isSlinghit = false;
			}
		}		
	}
	
	/// <summary>
	/// Launches the main bullet from the slingshot's position and two more offset by +2 and -2 in x
	/// and +3.5 in z, all with the same forward velocity.
	/// </summary>
	void ScatterShot(){
		
		m_bulletType.transform.position = gameObject.transform.position;
		m_bulletType.SetActiveRecursively(true);
		m_bulletType.rigidbody.velocity = transform.forward * m_force;
						
		m_bulletType1.transform.position = new Vector3(
		gameObject.transform.position.x + 2, 
		gameObject.transform.position.y,
		gameObject.transform.position.z + 3.5f);
		
		m_bulletType1.SetActiveRecursively(true);
		m_bulletType1.rigidbody.velocity = transform.forward * m_force;
		
		m_bulletType2.transform.position = new Vector3(
		gameObject.transform.position.x - 2, 
		gameObject.transform.position.y,
		gameObject.transform.position.z + 3.5f);
		
		m_bulletType2.SetActiveRecursively(true);
		m_bulletType2.rigidbody.velocity = transform.forward * m_force;
		
		SetPowers();	
		SetPowers();
		SetPowers();
		SetPowers();
	}
	
	void SetPowers(){
		
		// Maps the player's power type to a bullet object from the atlas. Types with no case leave
		// m_bulletType unchanged. Only SCATTER_TYPE sets m_bulletType1 and m_bulletType2.
		switch(PlayerStatsScript.POWER_TYPE){
			case Constants.NORMAL_TYPE:
				m_bulletType = m_bulletAtlas.normal;
				break;
			case Constants.FREEZE_TYPE:
				m_bulletType = m_bulletAtlas.freeze;
				break;
			case Constants.FIRE_TYPE:
				m_bulletType = m_bulletAtlas.fire;
				break;
			case Constants.LIGHTNING_TYPE:
				m_bulletType = m_bulletAtlas.lightning;
				break;		
			case Constants.GROUND_TYPE:
				m_bulletType = m_bulletAtlas.ground;
				break;
			case Constants.SLIMY_TYPE:
				m_bulletType = m_bulletAtlas.slimy;
				break;
			case Constants.POISON_TYPE:
				m_bulletType = m_bulletAtlas.poison;
				break;				
			case Constants.BURST_TYPE:
				m_bulletType = m_bulletAtlas.burst;
				break;				
			case Constants.SCATTER_TYPE:
				m_bulletType = m_bulletAtlas.scatter;
				m_bulletType1 = m_bulletAtlas.scatter;
				m_bulletType2 = m_bulletAtlas.scatter;
				break;
			case Constants.ODIN_TYPE:
				m_bulletType = m_bulletAtlas.odin;
				break;						
			case Constants.ULTIMATE_TYPE:
				m_bulletType = m_bulletAtlas.ultimate;
				break;	
		}
	}
	
	/// <summary>
	/// Spends either the equipped stone's stock or a power-up charge, chosen by the core script's
	/// isPowerUp flag.
	/// </summary>
	void PowerCondition(){
		
		if( !m_coreScript.isPowerUp ){
			UseBullet();
		}else{			
			ConsumePowerUp();
		}
	}
	
	/// <summary>
	/// Each limited type loses one unit per shot. At zero it re-equips NORMAL_TYPE instead of going
	/// negative. Types with no case here, such as normal, spend nothing.
	/// </summary>
	void UseBullet(){
		switch(PlayerStatsScript.POWER_TYPE){
			case Constants.SLIMY_TYPE:
				if( m_coreScript.qtySlimyStone > 0 )
					m_coreScript.qtySlimyStone--;
				else
					m_coreScript.EquipBulletType(Constants.NORMAL_TYPE);	
				break;
			case Constants.POISON_TYPE:
				if( m_coreScript.qtyPoisonStone > 0 )
					m_coreScript.qtyPoisonStone--;
				else
					m_coreScript.EquipBulletType(Constants.NORMAL_TYPE);	
				break;				
			case Constants.BURST_TYPE:
				if( m_coreScript.qtyBurstShot > 0 )
					m_coreScript.qtyBurstShot--;
				else
					m_coreScript.EquipBulletType(Constants.NORMAL_TYPE);	
				break;				
			case Constants.SCATTER_TYPE:
				if( m_coreScript.qtyScatterShot > 0 )
					m_coreScript.qtyScatterShot--;
				else
					m_coreScript.EquipBulletType(Constants.NORMAL_TYPE);	
				break;
			case Constants.ODIN_TYPE:
				if( m_coreScript.qtyOdinStone > 0 )
					m_coreScript.qtyOdinStone--;
				else
					m_coreScript.EquipBulletType(Constants.NORMAL_TYPE);	
				break;	
		}
	}
	
	void ConsumePowerUp(){ 
		// The check keeps TMP_POWERQTY from dropping below zero.
		if( PlayerStatsScript.TMP_POWERQTY > 0 )
			PlayerStatsScript.TMP_POWERQTY--;
	}
}
