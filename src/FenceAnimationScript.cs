/*
 * Makes the fence show the game core's fenceState. Every frame Update swaps the material on the
 * child named "fence" and cross-fades to the held clip for that damage level, while the Play*Hit
 * methods let other code start short hit clips. Awake caches the core singleton, the Animation
 * component and the child, and Update depends on all three.
 */
using UnityEngine;

public class FenceAnimationScript : MonoBehaviour
{
    private GameCoreScript m_coreScript;

    private Animation m_anim;

    private Transform m_materialHolder;

    private void Awake()
    {
        m_coreScript = GameCoreScript.GetInstance();

        m_anim = gameObject.GetComponent(typeof(Animation)) as Animation;
        m_anim.wrapMode = WrapMode.Default;

        m_materialHolder = gameObject.transform.Find("fence");
    }
    private void Update()
    {
        switch (m_coreScript.fenceState)
        {
            case Constants.FENCE_NO_DMG:
                m_materialHolder.renderer.material = Constants.FENCE_DEFAULT;
                // ClampForever holds the clip on its last frame, so IsPlaying stays true and the
                // CrossFade below does not restart it each frame.
                m_anim["Take 001"].wrapMode = WrapMode.ClampForever;
                if (!m_anim.IsPlaying("Take 001"))
                    m_anim.CrossFade("Take 001");
                break;
            case Constants.FENCE_MILD_DMG:
                m_materialHolder.renderer.material = Constants.FENCE_DMG1;
                m_anim["Damage1"].wrapMode = WrapMode.ClampForever;
                if (!m_anim.IsPlaying("Damage1"))
                    m_anim.CrossFade("Damage1");
                break;
            case Constants.FENCE_MODERATE_DMG:
                m_materialHolder.renderer.material = Constants.FENCE_DMG2;
                m_anim["Damage2"].wrapMode = WrapMode.ClampForever;
                if (!m_anim.IsPlaying("Damage2"))
                    m_anim.CrossFade("Damage2");
                break;
            case Constants.FENCE_CRITICAL_DMG:
                m_materialHolder.renderer.material = Constants.FENCE_DMG3;
                m_anim["Damage3"].wrapMode = WrapMode.ClampForever;
                if (!m_anim.IsPlaying("Damage3"))
                    m_anim.CrossFade("Damage3");
                break;
            // The destroyed state keeps whatever material the previous state set and only plays
            // the death clip.
            case Constants.FENCE_DESTROYED:
                m_anim["Death"].wrapMode = WrapMode.ClampForever;
                if (!m_anim.IsPlaying("Death"))
                    m_anim.CrossFade("Death");
                break;
        }
    }

    /// <summary>
    /// Play stops the other clips at once; on the next Update the state clip is found stopped and
    /// is cross-faded back in, blending the hit clip out.
    /// </summary>
    public void PlayNormalHit()
    {
        m_anim.Play("Normal_hit");
    }

    public void PlayMildHit()
    {
        m_anim.Play("Damage1_hit");
    }

    public void PlayModHit()
    {
        m_anim.Play("Damage2_hit");
    }

    public void PlayCritHit()
    {
        m_anim.Play("Damage3_hit");
    }
}
