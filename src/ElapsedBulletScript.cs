/*
 * Deactivates a bullet and resets the combo to zero as soon as it reaches z 25 or drops to y 0 or
 * below, checked every frame.
 */
using UnityEngine;

public class ElapsedBulletScript : MonoBehaviour
{
    private void Update()
    {
        Vector3 bulletPos = gameObject.transform.position;
        if (bulletPos.z >= 25f ||
            bulletPos.y <= 0)
        {
            PlayerStatsScript.COMBO = 0;
            DestroyBullet();
        }
    }

    private void DestroyBullet()
    {
        gameObject.SetActiveRecursively(false);
    }
}
