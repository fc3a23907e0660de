/*
 * Runs one enemy's life. OnEnable clears status flags, hides effect meshes and starts CoStart,
 * which runs CoUpdate every frame. CoUpdate walks the enemy toward the player, attacks once it
 * reaches MOVEMENT_LIMIT on z, ticks power-up timers and finishes a delayed deactivation. A bullet
 * collision picks this hit's damage in HitOnPowerups, subtracts it from enemyLife and calls
 * KillEnemy, which scores and schedules deactivation. OnGUI draws floating score, damage and
 * poison labels from flags that CoUpdate advances. EnemyAnimationScript receives states from here
 * and clears onHit.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : MonoBehaviour {
	
	private GameObject m_player;
	private GameObject m_bullet;
	
	private GameObject m_smokeEffect;
	
	private GameCoreScript m_coreScript;
	private BonusTimerScript m_bonusTimer;
	private EnemyAnimationScript m_animScript;
	private FenceAnimationScript m_fenceScript;
	private AnimatedSpriteScript m_spriteScript;
	private GameSfxScript m_sfxScript;
	private Transform m_materialHolder;
	private Material m_materialDefault;
	
	private int m_playerlife;
	/// <summary>
	/// Damage of the latest bullet hit, set in HitOnPowerups before enemyLife is reduced and shown
	/// by OnGUI as "N dmg".
	/// </summary>
	private int m_enemyDmg;
	
	/// <summary>
	/// Guard so score, coins and the enemy count change once per life, even if KillEnemy runs
	/// again, e.g. on a later poison tick; OnEnable resets it.
	/// </summary>
	private int m_killChecker = 0;
	/// <summary>
	/// Same one-shot guard for the poison smoke prefab.
	/// </summary>
	private int m_smokeChecker = 0;
	private int m_poisonDamage;
	
	/// effects

	private float m_freezeEffectDuration;
	private float m_stunEffectDuration;
	private float m_slimeEffectDuration;
	private float m_poisonEffectDuration;
	private float m_phoenixEffectDuration;
	
	/// status
	
	private bool m_isFrozen;
	private bool m_isStunned;
	private bool m_isPoisoned;
	private bool m_isSlimed;
	private bool m_isPhoenix;
	/// <summary>
	/// True from a bullet hit until EnemyAnimationScript clears it; while true, CoUpdate does not
	/// call Walk.
	/// </summary>
	private bool m_onHit;
	private bool m_isShowScore;
	private bool m_isDestroy;
	
	/// <summary>
	/// Seconds left before deactivation once m_isDestroy is set; KillEnemy uses 0.3.
	/// </summary>
	private float m_destroyTime;
	
	/// attributes
	
	public int chickenType;
	public int enemyLife;
	public int attackDmg;
	public int points;
	public int coins;
	
	/// <summary>
	/// Seconds until the next attack at the limit. SetEnemyStats sets 0, so the first attack lands
	/// on the first frame there; a slime hit sets 5.
	/// </summary>
	public float attackDelay;
	
	public float moveSpeed;
	private string m_displayScore = string.Empty;
	
	/// point display

	private Vector3 m_screenPos2;
	private float m_floatTimer = 0.3f;
	private float m_getHitEffect;
	
	/// <summary>
	/// GUI y of the score label. It starts at half the screen height by integer division (1081
	/// gives 540) and drops by 200 pixels per second, which moves the label up because GUI y grows
	/// downward.
	/// </summary>
	private float m_targY;
	
	private Vector3 m_screenPosDmg;
	
	private float m_poisonDmgDelay;
	/// <summary>
	/// GUI y base of the poison label. It is reset to m_targY on each poison hit and tick, and
	/// lowered by 20 pixels per second while the label shows.
	/// </summary>
	private float m_posY;
	
	private bool m_isDmgNormal;
	private bool m_isCrit;
	private Vector3 m_screenPoison;
	private bool m_isDmgPoison;
	
	private GUISkin m_pointSkin;
	private GUISkin m_pointSkinShadow;
	private GUISkin m_dmgSkin;
	private GUISkin m_dmgSkinShadow;
	private GUISkin m_poisonSkin;
	
	/// <summary>
	/// World point the score label follows. It is captured in OnEnable, so the label stays at the
	/// enabling position rather than following the enemy.
	/// </summary>
	private Vector3 m_scorePosition;
	
	/// particle effects 
	
	private Transform m_slimeMesh;
	private Transform m_starMesh;
	
	private Transform m_fireMesh;
	private Transform m_FrozenMesh;
	
	#region skins

	/// <summary>
	/// Point and damage text each pair a colored skin with a black shadow skin that OnGUI draws a
	/// few pixels apart; poison text has one skin.
	/// </summary>
	private void InitSkins() {
		
		m_pointSkin = ScriptableObject.CreateInstance(typeof(GUISkin)) as GUISkin;
		m_pointSkin.font = Constants.FONT_AUGUSTA;
		m_pointSkin.label.normal.textColor = new Color(0.9f, 1f, 0.3f, 0.8f);
		
		m_pointSkin.label.fontStyle = FontStyle.Bold;
		
		m_pointSkinShadow = ScriptableObject.CreateInstance(typeof(GUISkin)) as GUISkin;
		m_pointSkinShadow.font = Constants.FONT_AUGUSTA;
		m_pointSkinShadow.label.normal.textColor = Color.black;
		m_pointSkinShadow.label.fontStyle = FontStyle.Bold;
		
		m_dmgSkin = ScriptableObject.CreateInstance(typeof(GUISkin)) as GUISkin;
		m_dmgSkin.font = Constants.FONT_ROBINHIT;
		m_dmgSkin.label.normal.textColor = Color.red;
		m_dmgSkin.label.alignment = TextAnchor.MiddleCenter;
		
		m_dmgSkinShadow = ScriptableObject.CreateInstance(typeof(GUISkin)) as GUISkin;
		m_dmgSkinShadow.font = Constants.FONT_ROBINHIT;
		m_dmgSkinShadow.label.normal.textColor = Color.black;
		m_dmgSkinShadow.label.alignment = TextAnchor.MiddleCenter;
		
		m_poisonSkin = ScriptableObject.CreateInstance(typeof(GUISkin)) as GUISkin;
		m_poisonSkin.font = Constants.FONT_ROBINPOISON;
		m_poisonSkin.label.normal.textColor = Color.magenta;
	}
	
	#endregion skins

	#region mono methods

	/// <summary>
	/// Runs on every enable, and before Start on the first one. An enemy enabled again after
	/// SetActiveRecursively(false) therefore starts without leftover effects, timers or kill
	/// guards.
	/// </summary>
	private void OnEnable() {
		
		/// bools
		
		m_isFrozen = false;
		m_isStunned = false;
		m_isPoisoned = false;
		m_isSlimed = false;
		m_isPhoenix = false;
		m_onHit = false;
		m_isShowScore = false;
		m_isDmgNormal = false;
		m_isCrit = false;
		
		m_isPoisoned = false;
		m_isDmgPoison = false;
		
		m_isDestroy = false;
		
		m_destroyTime = 0.0f;
		
		m_killChecker = 0;
		m_smokeChecker = 0;
		
		// The enemy stands still until Walk reloads moveSpeed from the table.
		moveSpeed = 0;
		rigidbody.velocity = Vector3.zero;
		
		m_materialHolder = gameObject.transform.Find("ChickenModel/MaterialHolder");
		// Kept so the poison material swap can be undone on expiry or deactivation.
		m_materialDefault = m_materialHolder.renderer.sharedMaterial;
		
		m_slimeMesh = gameObject.transform.Find("ChickenModel/chickenholder/Bone011/Bone024/SlimeModel");
		// Slime and star meshes may be absent and are null-checked wherever used; the frozen and
		// fire meshes are not.
		if (m_slimeMesh != null) {
			
			m_slimeMesh.renderer.enabled = false;
		}
		
		m_FrozenMesh = gameObject.transform.Find("FrozenModel");
		m_FrozenMesh.renderer.enabled = false;
		
		m_starMesh = gameObject.transform.Find("StarModel/Dummy002");
		if (m_starMesh != null) m_starMesh.gameObject.SetActiveRecursively(false);
		
		m_fireMesh = gameObject.transform.Find("FireModel");
		m_fireMesh.renderer.enabled = false;
		
		// Looked up once; later enables reuse the cached component.
		m_spriteScript = m_spriteScript ?? m_fireMesh.GetComponent(typeof(AnimatedSpriteScript)) as AnimatedSpriteScript;
		if (m_spriteScript != null) {
			m_spriteScript.enabled = false;
		}
		
		m_floatTimer = 0.3f;
		m_scorePosition = transform.position;
		m_targY = Screen.height / 2;
		
		StartCoroutine(CoStart());
	}

	/// <summary>
	/// Start runs once per component, so these lookups and skins carry over between enables; ??
	/// keeps any reference already set.
	/// </summary>
	private void Start() {
		
		m_coreScript = GameCoreScript.GetInstance();
		
		m_bonusTimer = Camera.main.GetComponent(typeof(BonusTimerScript)) as BonusTimerScript;
		m_player = GameObject.FindWithTag("Player");
		
		m_animScript = gameObject.GetComponent(typeof(EnemyAnimationScript)) as EnemyAnimationScript;
		m_fenceScript = m_fenceScript ?? GameObject.FindWithTag("Fence").GetComponent(typeof(FenceAnimationScript)) as FenceAnimationScript;
		
		m_sfxScript = m_sfxScript ?? GameObject.FindWithTag("GameSfx").GetComponent(typeof(GameSfxScript)) as GameSfxScript;
		
		m_smokeEffect = Constants.SMOKE_POISON;
		
		InitSkins();
	}
	
	/// <summary>
	/// StartCoroutine runs CoUpdate synchronously up to its only yield, its last line, so
	/// CoUpdate's whole body executes once per frame and Time.deltaTime serves as a per-frame step.
	/// </summary>
	private IEnumerator CoStart() {
		
		while (true) {
			
			yield return null;
			StartCoroutine(CoUpdate());
		}
	}
	
	private IEnumerator CoUpdate() {
		
		// Walking needs all four: beyond the limit, not mid-hit, game running, and neither stunned
		// nor frozen.
		if (transform.position.z > Constants.MOVEMENT_LIMIT && !m_onHit && GameCoreScript.GetInstance().state == Constants.STATE_RUNNING && !(onMovementEffect())) {
			
			collider.enabled = true;
			Walk();

		} else if (transform.position.z <= Constants.MOVEMENT_LIMIT) {
			
			StopWalk();
			
			// The countdown runs only at the limit. At zero the enemy hits the player and the
			// delay resets to the per-type value.
			attackDelay -= Time.deltaTime;
			if (PlayerStatsScript.LIFE > 0 && attackDelay <= 0f) {
				
				AnimateAttack();
				
				// An enemy attack resets the player's combo before life drops by attackDmg.
				PlayerStatsScript.COMBO = 0;
				PlayerStatsScript.LIFE -= attackDmg;
				
				AnimateFence();
				
				attackDelay = Constants.ENEMY_ATTACK_DELAY[chickenType];
			}
		}
		
		/// power up effects
		if (m_coreScript.isPowerUp || m_coreScript.isElemental) {
			
			// Effect timers advance only while the core reports a power-up or elemental mode, so
			// they pause otherwise.
			PowerUpEffect();
		}
		
		/// destroy all enemies
		if (m_bonusTimer.isTimesUp) {
			
			m_coreScript.totalEnemy = 0;
			// When bonus time ends, the enemy is removed at once, without the 0.3 second delay or
			// score.
			DestroyEnemy(gameObject);
		}
		
		/// display normal point effect
		if (m_isShowScore) {
			
			m_targY -= Time.deltaTime * 200f;
		}
		
		/// display damage effect

		if (m_isDmgNormal) {
			
			// After a hit the label shows for 0.3 s, about 18 frames at 60 fps, then the timer is
			// reset for the next hit.
			m_floatTimer -= Time.deltaTime;
			if (m_floatTimer <= 0f) {
				
				m_isDmgNormal = false;
				m_floatTimer = 0.3f;
			}
		}
		
		/// poison effect
		
		if (m_isPoisoned && m_isDmgPoison) {
			
			m_posY -= Time.deltaTime * 20f;
		}
		
		if (m_isDestroy) {
			
			m_destroyTime -= Time.deltaTime;
			if (m_destroyTime <= 0f) {
				// Deactivating also stops this component's coroutines; restoring the shared
				// material undoes a poison swap before reuse.
				gameObject.SetActiveRecursively(false);
				m_materialHolder.renderer.sharedMaterial = m_materialDefault;
			}
		}
		
		yield return null;
	}
	
	private void OnGUI() {
		
		if (m_coreScript.state == Constants.STATE_RUNNING) {
			
			if (m_isShowScore) {
				
				m_screenPos2 = Camera.main.camera.WorldToScreenPoint(m_scorePosition);
				
				// Recomputed on every GUI call, so the shown points follow the current COMBO_POINT
				// rather than the value added at death.
				m_displayScore = "+" + (points + PlayerStatsScript.COMBO_POINT).ToString();
				
				GUI.skin = m_pointSkinShadow;
				// The shadow is drawn first, 2 pixels up and left, so the colored text lies on
				// top.
				GUI.Label(new Rect(m_screenPos2.x + 8f, m_targY - 2f, 80, 70), m_displayScore);
				
				GUI.skin = m_pointSkin;
				GUI.Label(new Rect(m_screenPos2.x + 10f, m_targY, 150, 150), m_displayScore);
			}
			
			if (m_isDmgNormal) {
				
				m_screenPosDmg = Camera.main.camera.WorldToScreenPoint(transform.position);
				string s = m_enemyDmg + " dmg";
			
				if (!m_isCrit) { 
				
					// A critical hit gets Constants.CRIT_BG behind the shadow text; other hits
					// clear it because the skin is shared across hits.
					m_dmgSkinShadow.label.normal.background = null; 
				} else { 
				
					m_dmgSkinShadow.label.normal.background = Constants.CRIT_BG; 
				}
				
				GUI.skin = m_dmgSkinShadow;
				// WorldToScreenPoint measures y from the bottom and GUI from the top.
				// Screen.height minus (y + 40) puts the label above the enemy, and the -40 offset
				// centres the 80-wide box on x.
				GUI.Label(new Rect(m_screenPosDmg.x - 40, (Screen.height - (m_screenPosDmg.y + 40)), 80, 40), s);
				
				GUI.skin = m_dmgSkin;
				GUI.Label(new Rect(m_screenPosDmg.x - 43, (Screen.height - (m_screenPosDmg.y + 40)), 80, 40), s);
			}
			
			if (m_isDmgPoison) {
				
				m_screenPoison = Camera.main.camera.WorldToScreenPoint(transform.position);
				string s = m_poisonDamage + " dmg";
			
				GUI.skin = m_poisonSkin;
				// x follows the enemy, while y comes from m_posY rather than the projection.
				GUI.Label(new Rect(m_screenPoison.x + 3, (m_posY - 90), 150, 150), s);
			}
		}
	}
	
	#endregion mono methods

	/// <summary>
	/// Any collider tagged "Bullet" counts as a hit.
	/// </summary>
	private void OnCollisionEnter(Collision p_col) {
		
		if (string.Compare("Bullet", p_col.collider.tag) == 0) {
			
			/// animation
			
			m_onHit = true;
			m_isDmgNormal = true;
			
			if (m_onHit) {
				
				m_animScript.state = Constants.CHICKEN_HIT;
				// Must run before the subtraction below, because it sets m_enemyDmg and may zero
				// enemyLife for this hit.
				HitOnPowerups(PlayerStatsScript.POWER_TYPE);
			}
			
			m_bullet = p_col.gameObject;
			m_bullet.SetActiveRecursively(false);
			
			enemyLife -= m_enemyDmg;
			PlayerStatsScript.COMBO++;
			
			// Does nothing while enemyLife is above zero.
			KillEnemy();
		}
	}
	
	#region public method

	/// <summary>
	/// Every stat comes from Constants tables indexed by the type, so the type must be a valid
	/// index. Bonus waves give one life and triple points: table points of 10 become 30.
	/// </summary>
	public void SetEnemyStats(int p_chickenType) {
		
		chickenType = p_chickenType;
		
		if (GameCoreScript.GetInstance().waveType == Constants.BONUS) {
			
			enemyLife = 1;
			points = Constants.ENEMY_POINTS[chickenType] * 3;
			
		} else {
		
			enemyLife = Constants.ENEMY_LIVES[chickenType];
			points = Constants.ENEMY_POINTS[chickenType];
		}
		
		coins = Constants.ENEMY_COINS[chickenType];
		
		attackDmg = Constants.ENEMY_ATTACK_DMG[chickenType];
		attackDelay = 0.0f;
		
		moveSpeed = Constants.ENEMY_MOVESPEED[chickenType];
	}
	
	#endregion public method

	#region movement
	
	/// <summary>
	/// moveSpeed is refreshed from the table unless slimed, so slime's 0.5 holds until
	/// PowerUpEffect ends it.
	/// </summary>
	private void Walk() {
		
		if (!m_isSlimed) {
			moveSpeed = Constants.ENEMY_MOVESPEED[chickenType];
		}
		
		m_animScript.state = Constants.CHICKEN_WALK;
		
		transform.LookAt(m_player.transform.position);
		// Velocity points straight at the player at moveSpeed units per second and is recomputed
		// every walking frame.
		rigidbody.velocity = Vector3.Normalize(-transform.position + m_player.transform.position) * moveSpeed;
	}
	
	private void StopWalk() {
		
		moveSpeed = 0;
		rigidbody.velocity = Vector3.zero;
	}
	
	/// <summary>
	/// Acts only once enemyLife is zero or below. It disables the collider so no more bullets
	/// register, and hides the slime mesh.
	/// </summary>
	private void KillEnemy() {
		
		if (enemyLife <= 0) {
		
			collider.enabled = false;
			OffMeshEffect();
			
			/// add coins and score
			
			if (m_killChecker <= 0) {
				
				// Score includes the current combo bonus; decrementing totalEnemy tells the core
				// one fewer enemy remains.
				PlayerStatsScript.SCORE += points + PlayerStatsScript.COMBO_POINT;
				PlayerStatsScript.TMPCOINS += coins;
				
				m_coreScript.totalEnemy--;
				
				m_killChecker++;
			}
			
			if (m_isPoisoned) {
				
				// Poisoned deaths keep onHit set, which stops walking during the death delay.
				m_onHit = true;
				
				if (m_smokeChecker <= 0) {
					
					m_smokeChecker++;
					
					/// instantiate prefab
					
					Instantiate(m_smokeEffect, transform.position, transform.rotation);
				}
			}
			m_isShowScore = true;
			m_animScript.state = Constants.CHICKEN_DEATH;
			// CoUpdate deactivates the enemy 0.3 seconds later, which leaves time for the death
			// animation and score label.
			DestroyEnemy(gameObject, 0.3f);
		}
	}
	
	/// <summary>
	/// Deferred form: it only sets the countdown that CoUpdate checks.
	/// </summary>
	private void DestroyEnemy(GameObject p_gameObj, float p_time) {
		
		m_isDestroy = true;
		m_destroyTime = p_time;
	}
	
	/// <summary>
	/// Immediate form, used when bonus time ends.
	/// </summary>
	private void DestroyEnemy(GameObject p_gameObj) {
		
		gameObject.SetActiveRecursively(false);
		m_materialHolder.renderer.material = m_materialDefault;
	}
	
	private void AnimateFence() {
		
		// Fence states outside these four play nothing.
		switch (m_coreScript.fenceState) {
		
			case Constants.FENCE_NO_DMG: m_fenceScript.PlayNormalHit(); break;
			case Constants.FENCE_MILD_DMG: m_fenceScript.PlayMildHit(); break;
			case Constants.FENCE_MODERATE_DMG: m_fenceScript.PlayModHit(); break;
			case Constants.FENCE_CRITICAL_DMG: m_fenceScript.PlayCritHit(); break;
		}	
	}
	
	/// <summary>
	/// BOXER punches, PSYCHO stabs and every other type slaps, each with its own sound.
	/// </summary>
	private void AnimateAttack() {
		
		if (chickenType == Constants.BOXER) {
			m_animScript.state = Constants.CHICKEN_PUNCH;
			m_sfxScript.PlaySfxPunch();
			
		} else if (chickenType == Constants.PSYCHO) {
			
			m_animScript.state = Constants.CHICKEN_STAB;
			m_sfxScript.PlaySfxStab();
		} else {
			m_animScript.state = Constants.CHICKEN_SLAP;
			m_sfxScript.PlaySfxSlap();
			
		}
		
	}
	
	#endregion movement

	#region power up
	
	/// <summary>
	/// Starts from Constants.POWER_DAMAGE for the power type and clears the crit flag. Each type
	/// then adjusts the damage or starts a timed status that PowerUpEffect later ends. If the table
	/// gives 10, a COLDCUT hit by fire takes 20 as a crit.
	/// </summary>
	private void HitOnPowerups(int powerType) {
		
		m_enemyDmg = Constants.POWER_DAMAGE[powerType];
		m_isCrit = false;
		
		switch (powerType) {
			
			case Constants.NORMAL_TYPE: m_sfxScript.PlaySfxNormalHit(); break;
			case Constants.ULTIMATE_TYPE: m_sfxScript.PlaySfxNormalHit(); break;
			case Constants.FIRE_TYPE:
				m_sfxScript.PlaySfxPhoenixHit();
				
				m_fireMesh.renderer.enabled = true;
				m_spriteScript.enabled = true;
				
				m_isPhoenix = true;
				m_phoenixEffectDuration = Constants.BURN_DURATION;
				// Runs after the base damage is set, so it can double or replace that value.
				FireCondition();
				
				break;
			
			case Constants.FREEZE_TYPE:
				m_sfxScript.PlaySfxFrostHit();
				
				m_FrozenMesh.renderer.enabled = true;
				
				m_isFrozen = true;
				// CHICKEN_STOP halts animation and clears onHit. StopWalk zeroes velocity, and
				// onMovementEffect blocks Walk until the freeze ends.
				m_animScript.state = Constants.CHICKEN_STOP;
				m_freezeEffectDuration = Constants.FROZEN_DURATION;
				
				FreezeCondition();
				StopWalk();
				
				break;
			
			case Constants.LIGHTNING_TYPE:
				m_sfxScript.PlaySfxNormalHit();
				
				if (m_starMesh != null) m_starMesh.gameObject.SetActiveRecursively(true);
			
				m_isStunned = true;
				m_stunEffectDuration = Constants.STUN_DURATION;
				
				LightningCondition();
				StopWalk();
				
				break;
			
			case Constants.GROUND_TYPE:
				m_sfxScript.PlaySfxNormalHit();
				GroundCondition();
				break;
			
			case Constants.SLIMY_TYPE: 
				m_sfxScript.PlaySfxSlimeHit();
				
				if (m_slimeMesh != null) m_slimeMesh.renderer.enabled = true;
			
				m_isSlimed = true;
				m_slimeEffectDuration = Constants.SLIMY_DURATION;
				moveSpeed = 0.5f;
				// Pushes the next attack 5 seconds out; both values return to the table when slime
				// ends.
				attackDelay = 5.0f;
				
				break;
				
			case Constants.POISON_TYPE: 
			
				m_sfxScript.PlaySfxNormalHit();
				
				if (chickenType == Constants.MUMMY || chickenType == Constants.ZOMBIE) {
					m_poisonDamage = 20;
				} else {
					m_poisonDamage = Constants.POISON_DAMAGE;
				}
				
				// Swaps in the poisoned material; the default is restored on expiry or
				// deactivation.
				m_materialHolder.renderer.material = Constants.POISONED_MATERIAL;
			
				m_isPoisoned = true;
				m_poisonEffectDuration = Constants.POISON_DURATION;
				m_poisonDmgDelay = Constants.POISON_DELAY;
				// The poison label starts at the score label's current height.
				m_posY = m_targY;
				
				break;
			
			case Constants.BURST_TYPE: 
			
				m_sfxScript.PlaySfxNormalHit();
				
				if (chickenType == Constants.BOXER || chickenType == Constants.MAD || chickenType == Constants.PSYCHO || chickenType == Constants.CLASSIC) {
					// These four types take double damage; any other type gets the base unchanged.
					m_enemyDmg *= 2;
				} else {
					m_enemyDmg = Constants.POWER_DAMAGE[powerType];
				}
				break;
			
			case Constants.SCATTER_TYPE: m_sfxScript.PlaySfxNormalHit(); break;
			case Constants.ODIN_TYPE: 
			
				m_sfxScript.PlaySfxNormalHit();
				
				// Types numbered below BOSS_RC die outright: enemyLife goes below zero after the
				// subtraction and KillEnemy fires. The two bosses take the base damage.
				if (chickenType < Constants.BOSS_RC) {
					enemyLife = 0;
				
				} else if (chickenType == Constants.BOSS_RC || chickenType == Constants.BOSS_FEARLESS) {
					m_enemyDmg = Constants.POWER_DAMAGE[powerType];
				}
				break;
		}
	}
	
	/// <summary>
	/// Each status counts its own duration down. At zero it hides its mesh and restores the table
	/// values.
	/// </summary>
	private void PowerUpEffect() {
		
		if (m_isFrozen) {
			
			m_freezeEffectDuration -= Time.deltaTime;
			if (m_freezeEffectDuration <= 0f) {
				
				m_FrozenMesh.renderer.enabled = false;
				// Walking resumes the next frame, when Walk also sets the walk animation.
				moveSpeed = Constants.ENEMY_MOVESPEED[chickenType];
				m_isFrozen = false;
			}
		}
		
		if (m_isStunned) {
			
			m_stunEffectDuration -= Time.deltaTime;
			if (m_stunEffectDuration <= 0f) {
				
				if (m_starMesh != null) m_starMesh.gameObject.SetActiveRecursively(false);
				
				moveSpeed = Constants.ENEMY_MOVESPEED[chickenType];
				m_isStunned = false;
			}
		}
		
		if (m_isSlimed) {
			
			m_slimeEffectDuration -= Time.deltaTime;
			if (m_slimeEffectDuration <= 0f) {
				
				if (m_slimeMesh != null) m_slimeMesh.renderer.enabled = false;
				
				moveSpeed = Constants.ENEMY_MOVESPEED[chickenType];
				attackDelay = Constants.ENEMY_ATTACK_DELAY[chickenType];
				
				m_isSlimed = false;
			}
		}
		
		if (m_isPoisoned) {
			
			// Set on every frame while poisoned, so the label reappears right after a tick clears
			// it.
			m_isDmgPoison = true;
			
			m_poisonEffectDuration -= Time.deltaTime;
			m_poisonDmgDelay -= Time.deltaTime;
			
			// Every POISON_DELAY seconds, poison damage is applied and may kill, and the label
			// restarts from m_targY.
			if (m_poisonDmgDelay <= 0f) {
				
				enemyLife -= m_poisonDamage;
				KillEnemy();
				
				m_poisonDmgDelay = Constants.POISON_DELAY;
				
				m_isDmgPoison = false;
				m_posY = m_targY;
			}
			
			// After POISON_DURATION the material and label are cleared; a tick due on the same
			// frame has already been applied.
			if (m_poisonEffectDuration <= 0f) {
				
				m_materialHolder.renderer.sharedMaterial = m_materialDefault;
				
				m_isPoisoned = false;
				m_isDmgPoison = false;
			}
		}
		
		if (m_isPhoenix) {
			
			m_phoenixEffectDuration -= Time.deltaTime;
			
			if (m_phoenixEffectDuration <= 0f) {
				
				m_fireMesh.renderer.enabled = false;
				m_spriteScript.enabled = false;
				
				m_isPhoenix = false;
			}
		}
	}

	#endregion power up
	
	/// <summary>
	/// Each element doubles damage as a crit on one type and sets a flat 25 on another. Fire
	/// doubles COLDCUT and gives ZAPPY 25.
	/// </summary>
	private void FireCondition() {
		
		if (chickenType == Constants.COLDCUT) {
			
			m_isCrit = true;
			m_enemyDmg *= 2;
			
		} else if (chickenType == Constants.ZAPPY) {
			
			m_isCrit = false;
			m_enemyDmg = 25;
		}
	}
	
	/// <summary>
	/// Freeze doubles HARD and gives FLAMING 25.
	/// </summary>
	private void FreezeCondition() {
		
		if (chickenType == Constants.HARD) {
			
			m_isCrit = true;
			m_enemyDmg *= 2;
			
		} else if (chickenType == Constants.FLAMING) {
			
			m_isCrit = false;
			m_enemyDmg = 25;
		}
	}
	
	/// <summary>
	/// Lightning doubles FLAMING and gives HARD 25.
	/// </summary>
	private void LightningCondition() {
		
		if (chickenType == Constants.FLAMING) {
			
			m_isCrit = true;
			m_enemyDmg *= 2;
			
		} else if (chickenType == Constants.HARD) {
			
			m_isCrit = false;
			m_enemyDmg = 25;
		}
	}
	
	/// <summary>
	/// Ground doubles ZAPPY and gives COLDCUT 25.
	/// </summary>
	private void GroundCondition() {
		
		if (chickenType == Constants.ZAPPY) {
			
			m_isCrit = true;
			m_enemyDmg *= 2;
			
		} else if (chickenType == Constants.COLDCUT) {
			
			m_isCrit = false;
			m_enemyDmg = 25;
		}
	}
	
	private bool onMovementEffect() {
		return (m_isStunned || m_isFrozen);
	}
	
	/// <summary>
	/// Only the slime mesh is hidden on death; other effect meshes stay until their timers run out
	/// or the next enable.
	/// </summary>
	private void OffMeshEffect() {
		
		if (m_slimeMesh != null) m_slimeMesh.renderer.enabled = false;
	}
	
	#region getter setter

	/// <summary>
	/// EnemyAnimationScript sets this false when the hit clip starts or on the stop state.
	/// </summary>
	public bool onHit {
		
		get { return m_onHit; }
		set { m_onHit = value; }
	}
	
	#endregion getter setter
}
