/*
 * Maps an animation state number set by other code to the chicken clips and keeps that clip
 * running every frame. It cross-fades to Idle, Walk, Slap or Death and plays Hit directly, and a
 * state value with no case changes nothing.
 */
using UnityEngine;

public class PowerupAnimationScript : MonoBehaviour
{
    /*************** USED ANIMATIONS 

        (i) Idle             - 0
        (ii) Walk            - 1
        (iii) Hit            - 2
        (iv) Slap            - 3
        (v) Death            - 7

     ***************/

    private Animation m_anim;

    private int m_animState;

    private void Start()
    {
        m_anim = GetComponentInChildren(typeof(Animation)) as Animation; 
        m_anim.wrapMode = WrapMode.Default;
    }

    private void Update ()
    {
        switch (m_animState)
        {
            case Constants.CHICKEN_IDLE:
                if (m_anim.IsPlaying("Idle") == false)
                    m_anim.CrossFade("Idle");
                break;
            case Constants.CHICKEN_WALK:
                if (m_anim.IsPlaying("Walk") == false)
                {
                    // The speed is set each time Walk restarts, which plays it at 80 percent of
                    // its normal rate.
                    m_anim["Walk"].speed = 0.8f;
                    m_anim.CrossFade("Walk");
                }
                break;
            case Constants.CHICKEN_HIT:
                // Play cuts straight to Hit with no blend and stops the other clips at once.
                if (m_anim.IsPlaying("Hit") == false)
                    m_anim.Play("Hit");
                break;
            case Constants.CHICKEN_SLAP:
                if (m_anim.IsPlaying("Slap") == false)
                    m_anim.CrossFade("Slap");
                break;
            case Constants.CHICKEN_DEATH:
                if (m_anim.IsPlaying("Death") == false)
                    m_anim.CrossFade("Death");
                break;
        }
	}

    public int state
    {
        get { return m_animState; }
        set { m_animState = value; }
    }
}
