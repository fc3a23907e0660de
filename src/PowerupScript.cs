/*
 * Runs one pooled golden chicken that gives a random power-up. It walks at the Player while the
 * game runs. A bullet hit raises the combo and the score, sets a power type and a quantity on
 * PlayerStatsScript, plays the death clip and floats a "+N" label. As with the kitten, OnEnable
 * resets all state each time the object is reused, Start caches components and skins once, and
 * removal is a deactivation countdown run from Update rather than Destroy.
 */
using UnityEngine;

public class PowerupScript : MonoBehaviour
{
    // GameObjects
    private GameObject m_player;
    private GameObject m_smokeEffect;
    private GameObject m_bullet;

    // Components
    private GameSfxScript m_sfxScript;
    private PowerupAnimationScript m_animScript;

    // Private flags
    private bool m_isShowScore;
    private bool m_onHit;
    private bool m_isDestroy;

    // Integers
    private int m_smokeChecker;

    // Floats
    private float m_destroyTime;
    private float m_getHitEffect;
    private float m_targY;
    private float m_timer;

    // GUI related
    private GUISkin m_pointSkin;
    private GUISkin m_pointSkinShadow;

    // Strings
    private string m_displayScore = string.Empty;

    // Vectors
    Vector3 m_pointPosition;
    Vector3 m_screenPos2;

    private void InitSkins()
    {
        m_pointSkin = ScriptableObject.CreateInstance(typeof(GUISkin)) as GUISkin;
        m_pointSkin.font = Constants.FONT_AUGUSTA;
        // A yellow-green, slightly see-through label; the shadow skin below stays solid black.
        m_pointSkin.label.normal.textColor = new Color(0.9f, 1f, 0.3f, 0.8f);
        m_pointSkin.label.fontStyle = FontStyle.Bold;

        m_pointSkinShadow = ScriptableObject.CreateInstance(typeof(GUISkin)) as GUISkin;
        m_pointSkinShadow.font = Constants.FONT_AUGUSTA;
        m_pointSkinShadow.label.normal.textColor = Color.black;
        m_pointSkinShadow.label.fontStyle = FontStyle.Bold;
    }

    private void OnEnable()
    {
        m_onHit = false;
        m_isShowScore = false;
        m_isDestroy = false;
        m_destroyTime = 0f;
        m_smokeChecker = 0;
        collider.enabled = true;

        m_timer = 4.5f;
        // An unhit chicken puffs gold smoke at 4.5 s and is hidden at 5 s; a hit cuts this down to
        // 0.3 s.
        DestroyObj(gameObject, m_timer + 0.5f);

        m_player = GameObject.FindWithTag("Player");
        m_smokeEffect = Constants.SMOKE_GOLD;

        m_pointPosition = transform.position;
        m_targY = Screen.height / 2;
    }

    private void Start()
    {
        m_sfxScript = m_sfxScript ?? GameObject.FindWithTag("GameSfx").GetComponent(typeof(GameSfxScript)) 
            as GameSfxScript;
        m_animScript = gameObject.GetComponent(typeof(PowerupAnimationScript)) 
            as PowerupAnimationScript;

        InitSkins();
    }

    private void Update()
    {
        // Only normal movement
        if(transform.position.z > Constants.MOVEMENT_LIMIT && 
            m_onHit == false &&
            GameCoreScript.GetInstance().state == Constants.STATE_RUNNING)
        {
            m_animScript.state = Constants.CHICKEN_WALK;
            transform.LookAt(m_player.transform.position);
            rigidbody.velocity = Vector3.Normalize(-transform.position + 
                m_player.transform.position) * Constants.POWERUP_MOVESPEED;
        }

        // Display score on hit
        if (m_isShowScore)
            m_targY -= Time.deltaTime * 200f;

        // Destroy object for a specific time
        if (m_isDestroy)
        {
            m_destroyTime -= Time.deltaTime;
            if (m_destroyTime <= 0.0f)
                gameObject.SetActiveRecursively(false);
        }

        DestroySmoke();
    }

    private void OnGUI()
    {
        if (m_isShowScore)
        {
            m_screenPos2 = Camera.main.camera.
                WorldToScreenPoint(m_pointPosition);
            // The amount is worked out again on every GUI pass from the current COMBO_POINT rather
            // than saved at the hit.
            m_displayScore = "+" + (Constants.POWERUP_POINTS + 
                PlayerStatsScript.COMBO_POINT).ToString();

            GUI.skin = m_pointSkinShadow;
            GUI.Label(new Rect(m_screenPos2.x + 8, m_targY - 2f, 80, 70), m_displayScore);
            GUI.skin = m_pointSkin;
            GUI.Label(new Rect(m_screenPos2.x + 10, m_targY, 150, 150), m_displayScore);
        }
    }

    private void OnCollisionEnter(Collision p_col)
    {
        if (string.Compare("Bullet", p_col.collider.tag) == 0)
        {
            m_onHit = true;
            // Turning the collider off keeps a second bullet from scoring this chicken again while
            // it dies.
            collider.enabled = false;

            m_sfxScript.PlaySfxNormalHit();
            // COMBO goes up before the score is added, and the bonus below uses COMBO_POINT as it
            // stands at that moment.
            PlayerStatsScript.COMBO++;

            m_bullet = p_col.gameObject;
            m_bullet.SetActiveRecursively(false);

            m_sfxScript.PlaySfxPowerup();
            PlayerStatsScript.SCORE += Constants.POWERUP_POINTS + 
                PlayerStatsScript.COMBO_POINT;
            m_isShowScore = true;

            Drop();
            m_animScript.state = Constants.CHICKEN_DEATH;
            DestroyObj(gameObject, 0.3f);
        }
    }

    private void Drop()
    {
        // Random.Range with int arguments leaves out the maximum, so this gives 5 to 9, and every
        // draw passes the check below.
        int powOneRand = UnityEngine.Random.Range(5, 10);

        if (powOneRand < 10)
        {
            GameCoreScript.GetInstance().isPowerUp = true;
            // A draw that matches none of the five type constants leaves TMP_POWERQTY as it was,
            // though POWER_TYPE still takes the drawn number.
            SetTempPowerQty(powOneRand);
            PlayerStatsScript.POWER_TYPE = powOneRand;
            m_sfxScript.PlaySfxCast(PlayerStatsScript.POWER_TYPE);
        }
    }

    /// <summary>
    /// Sets the temporary quantity that goes with the drawn power type.
    /// </summary>
    private void SetTempPowerQty(int p_powType)
    {
        switch (p_powType)
        {
            case Constants.SLIMY_TYPE:
                PlayerStatsScript.TMP_POWERQTY = Constants.TMP_SLIMY_QTY;
                break;
            case Constants.POISON_TYPE:
                PlayerStatsScript.TMP_POWERQTY = Constants.TMP_POISON_QTY;
                break;
            case Constants.BURST_TYPE:
                PlayerStatsScript.TMP_POWERQTY = Constants.TMP_BURST_QTY;
                break;
            case Constants.SCATTER_TYPE:
                PlayerStatsScript.TMP_POWERQTY = Constants.TMP_SCATTER_QTY;
                break;
            case Constants.ODIN_TYPE:
                PlayerStatsScript.TMP_POWERQTY = Constants.TMP_ODIN_QTY;
                break;
        }
    }

    /// <summary>
    /// Arms the countdown that Update runs down; calling it again restarts it with the new time.
    /// </summary>
    private void DestroyObj(GameObject p_gameObj, float p_time)
    {
        m_isDestroy = true;
        m_destroyTime = p_time;
    }

    private void DestroySmoke()
    {
        m_timer -= Time.deltaTime;
        if (m_timer <= 0f && m_onHit == false && m_smokeChecker <= 0)
        {
            m_smokeChecker++;
            // m_smokeChecker keeps this to one puff per life, and OnEnable resets it to zero.
            Instantiate(m_smokeEffect, transform.position, transform.rotation);
        }
    }
}
