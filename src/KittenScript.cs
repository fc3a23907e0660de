/*
 * Runs one pooled kitten obstacle. While the game runs it walks toward the Player, and a bullet
 * hit costs the player score, resets the combo, plays the death clip and floats a red "-N" label
 * up the screen. Because the object is reused through SetActive, OnEnable resets every flag and
 * timer each time, and Start only caches components and skins once. Removal is a countdown in
 * Update rather than Destroy: DestroyObj only arms m_destroyTime, and the object deactivates when
 * that time runs out.
 */
using UnityEngine;

public class KittenScript : MonoBehaviour
{
    // GameObjects
    private GameObject m_player;
    private GameObject m_smokeEffect;
    private GameObject m_bullet;

    // Components
    private GameSfxScript m_sfxScript;
    private KittenAnimationScript m_animScript;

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
    
    private void OnEnable()
    {
        m_onHit = false;
        m_isShowScore = false;
        m_isDestroy = false;

        m_destroyTime = 0f;
        m_smokeChecker = 0;
        collider.enabled = true;

        // With 9.5 here the countdown is 9.8 s, so an unhit kitten puffs smoke at 9.5 s and is
        // hidden 0.3 s later.
        m_timer = 9.5f;

        DestroyObj(gameObject, m_timer + 0.3f);

        m_player = GameObject.FindWithTag("Player");
        m_smokeEffect = Constants.SMOKE_CAT;

        m_pointPosition = transform.position;
        // The label starts at mid-screen in GUI coordinates, and Update moves it upward. Its x
        // comes from m_pointPosition, which is taken at enable time, not at the hit.
        m_targY = Screen.height / 2;
    }

    private void InitSkins()
    {
        m_pointSkin = ScriptableObject.CreateInstance(typeof(GUISkin)) as GUISkin;
        m_pointSkin.font = Constants.FONT_AUGUSTA;
        m_pointSkin.label.normal.textColor = Color.red;
        m_pointSkin.label.fontStyle = FontStyle.Bold;

        m_pointSkinShadow = ScriptableObject.CreateInstance(typeof(GUISkin)) as GUISkin;
        m_pointSkinShadow.font = Constants.FONT_AUGUSTA;
        m_pointSkinShadow.label.normal.textColor = Color.black;
        m_pointSkinShadow.label.fontStyle = FontStyle.Bold;
    }
    
    private void Start()
    {
        m_sfxScript = m_sfxScript ?? GameObject.FindWithTag("GameSfx").
            GetComponent(typeof(GameSfxScript)) 
            as GameSfxScript;
        m_animScript = gameObject.GetComponent(typeof(KittenAnimationScript)) 
            as KittenAnimationScript;

        InitSkins();
    }

    private void Update()
    {
        // Only normal movement
        if (transform.position.z > Constants.MOVEMENT_LIMIT && 
            m_onHit == false &&
            GameCoreScript.GetInstance().state == Constants.STATE_RUNNING)
        {
            m_animScript.state = Constants.OBSTACLE_WALK;
            transform.LookAt(m_player.transform.position);
            // Velocity is set again each frame to a unit vector toward the player times
            // OBSTACLE_MOVESPEED, so speed does not depend on distance. Once z reaches
            // MOVEMENT_LIMIT or the game stops running, this stops, and the rigidbody keeps its
            // last velocity.
            rigidbody.velocity = Vector3.Normalize(-transform.position
                + m_player.transform.position) * Constants.OBSTACLE_MOVESPEED;
        }

        // Display score on hit
        if (m_isShowScore)
            m_targY -= Time.deltaTime * 200f;

        // Destroy object for a specific time
        if (m_isDestroy)
        {
            // The countdown runs only while m_isDestroy is set, and OnEnable sets it by way of
            // DestroyObj.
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
            m_screenPos2 = Camera.main.camera.WorldToScreenPoint(m_pointPosition);
            // The same OBSTACLE_DEDUCTION taken from SCORE on a hit, shown with a minus sign.
            m_displayScore = "-" + Constants.OBSTACLE_DEDUCTION.ToString();

            GUI.skin = m_pointSkinShadow;
            // The black shadow label is drawn first, 2 px left and 2 px up, so the red label is
            // drawn over it.
            GUI.Label(new Rect(m_screenPos2.x + 8, m_targY - 2f, 80, 70), m_displayScore);
            GUI.skin = m_pointSkin;
            GUI.Label(new Rect(m_screenPos2.x + 10, m_targY, 150, 150), m_displayScore);
        }
    }

    private void OnCollisionEnter(Collision p_col)
    {
        if (string.Compare("Bullet", p_col.collider.tag) == 0)
        {
            // Turning the collider off at once keeps a second bullet from hitting the same dying
            // kitten.
            collider.enabled = false;

            m_onHit = true;
            m_sfxScript.PlaySfxKitten();

            rigidbody.velocity = Vector3.zero;
            m_animScript.state = Constants.OBSTACLE_DEATH;

            PlayerStatsScript.COMBO = 0;
            m_bullet = p_col.gameObject;
            m_bullet.SetActiveRecursively(false);
            PlayerStatsScript.SCORE -= Constants.OBSTACLE_DEDUCTION;
            m_isShowScore = true;            
            // This replaces the 9.8 s countdown, so the kitten is hidden 0.25 s after the hit.
            // m_onHit has already stopped the walking and the smoke.
            DestroyObj(gameObject, 0.25f);
        }
    }

    /// <summary>
    /// Arms the countdown that Update runs down; a later call restarts it with the new time.
    /// </summary>
    private void DestroyObj(GameObject p_gameObj, float p_time)
    {
        m_isDestroy = true;
        m_destroyTime = p_time;
    }

    private void DestroySmoke()
    {
        m_timer -= Time.deltaTime;
        // m_smokeChecker lets the smoke appear once per life; OnEnable resets it.
        if (m_timer <= 0f && m_onHit == false && m_smokeChecker <= 0)
        {
            m_smokeChecker++;
            Instantiate(m_smokeEffect, transform.position, transform.rotation);
        }
    }
}
