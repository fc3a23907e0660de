/*
 * A bullet-tagged object that hits this collider resets the player's combo to zero and is
 * deactivated rather than destroyed.
 */
using UnityEngine;

public class DestroyBulletScript : MonoBehaviour
{
    private GameObject m_bullet;

    private void OnCollisionEnter(Collision p_col)
    {
        if (string.Compare("Bullet", p_col.collider.tag) == 0)
        {
            PlayerStatsScript.COMBO = 0;
            m_bullet = p_col.gameObject;
            m_bullet.SetActiveRecursively(false);
        }
    }
}
