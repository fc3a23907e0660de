/*
 * Plays the enemy model's clips to match an integer state that EnemyScript sets through the state
 * property. OnEnable starts CoStart, which launches a new CoUpdate every frame. Each CoUpdate
 * yields on waitFor, then cross-fades or plays the clip for the current state. A clip that is
 * already playing is left alone, so these repeated calls do not restart it.
 */
using UnityEngine;
using System.Collections;

public class EnemyAnimationScript : MonoBehaviour {
	
	private EnemyScript m_enemyScript;
	private Animation m_anim;
	
	private int m_animState;
	
	private void Start() {
		
		m_enemyScript = this.GetComponent(typeof(EnemyScript)) as EnemyScript;
		m_anim = this.gameObject.transform.FindChild("ChickenModel").GetComponentInChildren(
													typeof(Animation)) as Animation;
		
		m_anim.wrapMode = WrapMode.Default;
		// Each enemy gets its own walk speed, so walk cycles fall out of step.
		m_anim["Walk"].speed = Random.Range(0.7f, 1.0f);
	}
	
	private void OnEnable() {
	
		StartCoroutine(CoStart());
	}
	
	private IEnumerator CoStart() {
	
		while (true) {
			
			yield return null;
			StartCoroutine(CoUpdate());
		}
	}
	
	private IEnumerator CoUpdate() {
		
		yield return waitFor(1.0f);
		// State values not listed here leave the animation unchanged.
		switch (m_animState) {
			case Constants.CHICKEN_IDLE: if (!m_anim.IsPlaying("Idle")) { m_anim.CrossFade("Idle"); } break;
			case Constants.CHICKEN_WALK: if (!m_anim.IsPlaying("Walk")) { m_anim.CrossFade("Walk"); } break;
			case Constants.CHICKEN_HIT: if (!m_anim.IsPlaying("Hit")) { 
						m_anim.Play("Hit"); 
						// The hit and stop states clear onHit, which lets EnemyScript walk again.
						m_enemyScript.onHit = false;
					} break;
			case Constants.CHICKEN_SLAP: if (!m_anim.IsPlaying("Slap")) { 
						m_anim["Slap"].speed = 0.7f;
						m_anim.CrossFade("Slap"); 
					} break;
			case Constants.CHICKEN_PUNCH: if (!m_anim.IsPlaying("3Punch")) { m_anim.CrossFade("3Punch"); } break;
			case Constants.CHICKEN_STAB: if (!m_anim.IsPlaying("Stab")) { m_anim.CrossFade("Stab"); } break;
			case Constants.CHICKEN_STOP: m_anim.Stop();
					m_enemyScript.onHit = false;
					break;
			case Constants.CHICKEN_DEATH: if (!m_anim.IsPlaying("Death")) { m_anim.CrossFade("Death"); } break;
		}
	}
	
	public int state {
		
		get { return m_animState; }
		set { m_animState = value; }
	}
	
	private IEnumerator waitFor(float sec) {
		yield return new WaitForSeconds(sec);
	}
}
