/*
 * Holds an animation state number set by other code and, every frame, cross-fades the child
 * Animation to "walk" or "die" to match. Other state values leave the animation as it is.
 */
using UnityEngine;

public class KittenAnimationScript : MonoBehaviour
{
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
            case Constants.OBSTACLE_WALK:
                // The IsPlaying check stops CrossFade from restarting the clip on every frame.
                if (m_anim.IsPlaying("walk") == false)
                    m_anim.CrossFade("walk");
                break;
            case Constants.OBSTACLE_DEATH:
                if (m_anim.IsPlaying("die") == false)
                    m_anim.CrossFade("die");
                break;
        }
	}

    public int state
    {
        get { return m_animState; }
        set { m_animState = value; }
    }
}
