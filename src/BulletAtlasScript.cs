/*
 * Keeps a fixed pool of pre-made bullet objects for each bullet kind, so firing reuses instances
 * instead of creating them. Awake copies the prefabs from Constants, then makes 26 inactive,
 * numbered instances per kind at this object's position. Each public property hands out the next
 * instance of its kind in round-robin order through its GetNext method and a per-kind cursor. It
 * neither activates the object nor checks whether it is still in use, so after 26 requests the
 * first instance is handed out again.
 */
using UnityEngine;

public class BulletAtlasScript : MonoBehaviour
{
    private GameObject m_normalBullet;
    private GameObject m_scatterBullet;
    private GameObject m_burstBullet;
    private GameObject m_freezeBullet;
    private GameObject m_fireBullet;
    private GameObject m_lightningBullet;
    private GameObject m_groundBullet;
    private GameObject m_poisonBullet;
    private GameObject m_odinBullet;
    private GameObject m_slimyBullet;
    private GameObject m_ultimateBullet;

    private GameObject[] m_normal;
    private GameObject[] m_scatter;
    private GameObject[] m_burst;
    private GameObject[] m_freeze;
    private GameObject[] m_fire;
    private GameObject[] m_lightning;
    private GameObject[] m_ground;
    private GameObject[] m_poison;
    private GameObject[] m_odin;
    private GameObject[] m_slimy;
    private GameObject[] m_ultimate;

    /// <summary>
    /// Pool size for every kind; all arrays are this long and every cursor wraps against it.
    /// </summary>
    private int m_bulletCache = 26;
    /// <summary>
    /// Cursors start at -1 so the first GetNext call advances to index 0.
    /// </summary>
    private int m_lastNormal = -1;
    private int m_lastScatter = -1;
    private int m_lastBurst = -1;
    private int m_lastFreeze = -1;
    private int m_lastFire = -1;
    private int m_lastLightning = -1;
    private int m_lastGround = -1;
    private int m_lastPoison = -1;
    private int m_lastOdin = -1;
    private int m_lastSlimy = -1;
    private int m_lastUltimate = -1;

    /// <summary>
    /// Must run before the pools are built, since MakeBullets instantiates from these fields.
    /// </summary>
    private void InitBullets()
    {
        m_normalBullet = Constants.NORMAL_BULLET;
        m_ultimateBullet = Constants.ULTIMATE_BULLET;
        m_burstBullet = Constants.BURST_BULLET;
        m_freezeBullet = Constants.FREEZE_BULLET;
        m_fireBullet = Constants.FIRE_BULLET;
        m_lightningBullet = Constants.LIGHTNING_BULLET;
        m_groundBullet = Constants.GROUND_BULLET;
        m_poisonBullet = Constants.POISON_BULLET;
        m_odinBullet = Constants.ODIN_BULLET;
        m_slimyBullet = Constants.SLIMY_BULLET;
        // The scatter pool in Awake is built from m_normalBullet, so scatter instances are copies
        // of the normal bullet prefab.
        m_scatterBullet = Constants.NORMAL_BULLET;
    }

    // Use this for initialization
    void Awake()
    {
        InitBullets();

        m_normal = new GameObject[m_bulletCache];
        m_scatter = new GameObject[m_bulletCache];
        m_ultimate = new GameObject[m_bulletCache];
        m_burst = new GameObject[m_bulletCache];
        m_freeze = new GameObject[m_bulletCache];
        m_fire = new GameObject[m_bulletCache];
        m_lightning = new GameObject[m_bulletCache];
        m_ground = new GameObject[m_bulletCache];
        m_poison = new GameObject[m_bulletCache];
        m_odin = new GameObject[m_bulletCache];
        m_slimy = new GameObject[m_bulletCache];
        m_ultimate = new GameObject[m_bulletCache];                    

        // Each pass fills index i of every pool, so names run Normal0 to Normal25, and so on for
        // each kind.
        for (int i = 0; i < m_bulletCache; i++)
        {
            MakeBullets(m_normal, m_normalBullet, i,"Normal");
            MakeBullets(m_scatter, m_normalBullet, i,"Scatter");
            MakeBullets(m_ultimate, m_ultimateBullet, i, "Ultimate");
            MakeBullets(m_burst, m_burstBullet, i,"Burst");
            MakeBullets(m_freeze, m_freezeBullet, i,"Freeze");
            MakeBullets(m_fire, m_fireBullet, i,"Fire");
            MakeBullets(m_lightning, m_lightningBullet, i,"Lightning");
            MakeBullets(m_ground, m_groundBullet, i,"Ground");
            MakeBullets(m_poison, m_poisonBullet, i,"Poison");
            MakeBullets(m_odin, m_odinBullet, i,"Odin");
            MakeBullets(m_slimy, m_slimyBullet, i, "Slimy");
        }
    }

    private void MakeBullets(GameObject[] p_instances, GameObject p_prefab, int p_index, string p_name)
    {
        // New instances are placed at this object's position and rotation; nothing in this class
        // moves them later.
        p_instances[p_index] = Instantiate(p_prefab, transform.position , transform.rotation) as GameObject;
        // Deactivated straight away so pooled bullets stay hidden and inactive until a caller
        // enables them.
        p_instances[p_index].SetActiveRecursively(false);
        p_instances[p_index].name = p_name+p_index;
    }

    //Atlas of bullet instances
    public GameObject normal
    {
        // Every read advances the cursor, so reading the property twice returns two different
        // instances; read it once per shot and keep the reference.
        get { return m_normal[GetNextNormal()]; }
    }
    //Return index of next bullet instance from cache
    public int GetNextNormal()
    {
        // Pre-increment, then wrap. With 26 slots the first call moves the cursor from -1 to 0,
        // the 26th call reaches 25, and the 27th wraps back to 0.
        ++m_lastNormal;
        if (m_lastNormal > m_bulletCache - 1)
        {
            m_lastNormal = 0;
        }
        return m_lastNormal;
    }

    //Atlas of bullet instances
    public GameObject ultimate
    {
        // Same round-robin as normal but with its own cursor, so each kind cycles independently of
        // the others.
        get { return m_ultimate[GetNextUlti()]; }
    }
    //Return index of next bullet instance from cache
    public int GetNextUlti()
    {
        ++m_lastUltimate;
        if (m_lastUltimate > m_bulletCache - 1)
        {
            m_lastUltimate = 0;
        }
        return m_lastUltimate;
    }

    //Atlas of bullet instances
    public GameObject scatter
    {
        // Draws from the scatter pool, whose instances share the normal prefab but have their own
        // objects and cursor.
        get { return m_scatter[GetNextScatter()]; }
    }
    //Return index of next bullet instance from cache
    public int GetNextScatter()
    {
        ++m_lastScatter;
        if (m_lastScatter > m_bulletCache - 1)
        {
            m_lastScatter = 0;
        }
        return m_lastScatter;
    }
    //Atlas of bullet instances
    public GameObject burst
    {
        // Burst, freeze, fire, lightning, poison, ground, odin and slimy below follow the same
        // pattern: each read returns the next slot of that kind's 26-instance pool.
        get { return m_burst[GetNextBurst()]; }
    }
    //Return index of next bullet instance from cache
    public int GetNextBurst()
    {
        ++m_lastBurst;
        if (m_lastBurst > m_bulletCache - 1)
        {
            m_lastBurst = 0;
        }
        return m_lastBurst;
    }
    //Atlas of bullet instances
    public GameObject freeze
    {
        get { return m_freeze[GetNextFreeze()]; }
    }
    //Return index of next bullet instance from cache
    public int GetNextFreeze()
    {
        ++m_lastFreeze;
        if (m_lastFreeze > m_bulletCache - 1)
        {
            m_lastFreeze = 0;
        }
        return m_lastFreeze;
    }
    //Atlas of bullet instances
    public GameObject fire
    {
        get { return m_fire[GetNextFire()]; }
    }
    //Return index of next bullet instance from cache
    public int GetNextFire()
    {
        ++m_lastFire;
        if (m_lastFire > m_bulletCache - 1)
        {
            m_lastFire = 0;
        }
        return m_lastFire;
    }
    //Atlas of bullet instances
    public GameObject lightning
    {
        get { return m_lightning[GetNextLightning()]; }
    }
    //Return index of next bullet instance from cache
    public int GetNextLightning()
    {
        ++m_lastLightning;
        if (m_lastLightning > m_bulletCache - 1)
        {
            m_lastLightning = 0;
        }
        return m_lastLightning;
    }
    //Atlas of bullet instances
    public GameObject poison
    {
        get { return m_poison[GetNextPoison()]; }
    }
    //Return index of next bullet instance from cache
    public int GetNextPoison()
    {
        ++m_lastPoison;
        if (m_lastPoison > m_bulletCache - 1)
        {
            m_lastPoison = 0;
        }
        return m_lastPoison;
    }

    //Atlas of bullet instances
    public GameObject ground
    {
        get { return m_ground[GetNextGround()]; }
    }
    //Return index of next bullet instance from cache
    public int GetNextGround()
    {
        ++m_lastGround;
        if (m_lastGround > m_bulletCache - 1)
        {
            m_lastGround = 0;
        }
        return m_lastGround;
    }
    //Atlas of bullet instances
    public GameObject odin
    {
        get { return m_odin[GetNextOdin()]; }
    }
    //Return index of next bullet instance from cache
    public int GetNextOdin()
    {
        ++m_lastOdin;
        if (m_lastOdin > m_bulletCache - 1)
        {
            m_lastOdin = 0;
        }
        return m_lastOdin;
    }
    //Atlas of bullet instances
    public GameObject slimy
    {
        // Like the other accessors, this wraps after 26 reads and hands out an already used
        // instance again.
        get { return m_slimy[GetNextSlimy()]; }
    }
    //Return index of next bullet instance from cache
    public int GetNextSlimy()
    {
        ++m_lastSlimy;
        if (m_lastSlimy > m_bulletCache - 1)
        {
            m_lastSlimy = 0;
        }
        return m_lastSlimy;
    }
}
