/*
 * Hides the cage wall and its children once the game core reports the running state.
 */
using UnityEngine;

public class CageWallScript : MonoBehaviour
{
    private void Update()
    {
        if (GameCoreScript.GetInstance().state == Constants.STATE_RUNNING)
            gameObject.SetActiveRecursively(false);
    }
}
