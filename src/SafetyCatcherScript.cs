/*
 * On any collision, deactivates this object itself, not the object that hit it.
 */
using UnityEngine;

public class SafetyCatcherScript : MonoBehaviour
{
    private void OnCollisionEnter(Collision p_col)
    {
        DestroyBullet();
    }

    private void DestroyBullet()
    {
        gameObject.SetActiveRecursively(false);
    }
}
