/*
 * Pre-builds 16 hidden instances of each of 14 character prefabs and hands them out for spawning.
 * Awake copies the models from Constants and fills every pool with named, inactive copies.
 * GetCharacter takes the next pool slot for the requested id through that kind's round-robin
 * cursor, moves it to the given pose and activates it. For ids before GOLDEN it also applies
 * per-kind stats through EnemyScript. Slots are reused after 16 spawns of a kind whether or not
 * the earlier instance is still active, and ResetAtlas only rewinds the cursors.
 */
using UnityEngine;

public class CharacterAtlasScript : MonoBehaviour
{
    /// <summary>
    /// Holds the object picked by the latest GetCharacter call; this field is what gets returned,
    /// and it carries over between calls.
    /// </summary>
    private GameObject m_obj;
    /// <summary>
    /// Used only by the stats step in GetCharacter and fetched again on every spawn that needs it.
    /// </summary>
    EnemyScript m_enemyStatsScript;

    private GameObject m_classicModel;
    private GameObject m_flamingModel;
    private GameObject m_coldcutModel;
    private GameObject m_zappyModel;
    private GameObject m_hardModel;
    private GameObject m_zombieModel;
    private GameObject m_mummyModel;
    private GameObject m_boxerModel;
    private GameObject m_madModel;
    private GameObject m_psychoModel;
    private GameObject m_giantRcModel;
    private GameObject m_fearlessRcModel;
    private GameObject m_goldenModel;
    private GameObject m_kittenModel;

    private GameObject[] m_classic;
    private GameObject[] m_flaming;
    private GameObject[] m_coldcut;
    private GameObject[] m_zappy;
    private GameObject[] m_hard;
    private GameObject[] m_zombie;
    private GameObject[] m_mummy;
    private GameObject[] m_boxer;
    private GameObject[] m_mad;
    private GameObject[] m_psycho;
    private GameObject[] m_giantRc;
    private GameObject[] m_fearlessRc;
    private GameObject[] m_golden;
    private GameObject[] m_kitten;

    /// <summary>
    /// Per-kind pool size; a kind can have at most this many distinct instances before its GetNext
    /// method wraps around.
    /// </summary>
    private int m_charCache = 16;
    /// <summary>
    /// Cursors start at -1 so the first spawn of a kind uses slot 0; ResetAtlas restores this
    /// value.
    /// </summary>
    private int m_lastclassic = -1;
    private int m_lastflaming = -1;
    private int m_lastcoldcut = -1;
    private int m_lastzappy = -1;
    private int m_lasthard = -1;
    private int m_lastzombie = -1;
    private int m_lastmummy = -1;
    private int m_lastboxer = -1;
    private int m_lastmad = -1;
    private int m_lastpsycho = -1;
    private int m_lastgiantRc = -1;
    private int m_lastfearlessRc = -1;
    private int m_lastgolden = -1;
    private int m_lastkitten = -1;

    /// <summary>
    /// Must run before the pools are filled in Awake, because MakeChickens instantiates from these
    /// model fields.
    /// </summary>
    private void InitCharacters()
    {
        m_classicModel = Constants.CLASSIC_MODEL;
        m_flamingModel = Constants.FLAMING_MODEL;
        m_coldcutModel = Constants.COLDCUT_MODEL;
        m_zappyModel = Constants.ZAPPY_MODEL;
        m_hardModel = Constants.HARD_MODEL;
        m_zombieModel = Constants.ZOMBIE_MODEL;
        m_mummyModel = Constants.MUMMY_MODEL;
        m_boxerModel = Constants.BOXER_MODEL;
        m_madModel = Constants.MAD_MODEL;
        m_psychoModel = Constants.PSYCHO_MODEL;
        m_giantRcModel = Constants.GIANTRC_MODEL;
        m_fearlessRcModel = Constants.FEARLESS_MODEL;
        m_goldenModel = Constants.GOLDEN_MODEL;
        m_kittenModel = Constants.KITTEN_MODEL;
    }

    // Use this for initialization
    void Awake()
    {
        InitCharacters();

        m_classic = new GameObject[m_charCache];
        m_flaming = new GameObject[m_charCache];
        m_coldcut = new GameObject[m_charCache];
        m_zappy = new GameObject[m_charCache];
        m_hard = new GameObject[m_charCache];
        m_zombie = new GameObject[m_charCache];
        m_mummy = new GameObject[m_charCache];
        m_boxer = new GameObject[m_charCache];
        m_mad = new GameObject[m_charCache];
        m_psycho = new GameObject[m_charCache];
        m_giantRc = new GameObject[m_charCache];
        m_fearlessRc= new GameObject[m_charCache];
        m_golden = new GameObject[m_charCache];
        m_kitten = new GameObject[m_charCache];
        

        // Each pass fills slot i of every pool, giving names such as Classic0 through Classic15;
        // the giantRc and fearlessRc pools are named Giant and Fearless.
        for (int i = 0; i < m_charCache; i++)
        {
            MakeChickens(m_classic, m_classicModel, i,"Classic");
            MakeChickens(m_flaming, m_flamingModel, i,"Flaming");
            MakeChickens(m_coldcut, m_coldcutModel, i, "Coldcut");
            MakeChickens(m_zappy, m_zappyModel, i, "Zappy");
            MakeChickens(m_hard, m_hardModel, i, "Hard");
            MakeChickens(m_zombie, m_zombieModel, i, "Zombie");
            MakeChickens(m_mummy, m_mummyModel, i, "Mummy");
            MakeChickens(m_boxer, m_boxerModel, i, "Boxer");
            MakeChickens(m_mad, m_madModel, i, "Mad");
            MakeChickens(m_psycho, m_psychoModel, i, "Psycho");
            MakeChickens(m_giantRc, m_giantRcModel, i, "Giant");
            MakeChickens(m_fearlessRc, m_fearlessRcModel, i, "Fearless");
            MakeChickens(m_golden, m_goldenModel, i, "Golden");
            MakeChickens(m_kitten, m_kittenModel, i, "Kitten");
        }
    }

    /// <summary>
    /// Instantiates one copy at this object's pose, deactivates it with all its children so it
    /// stays hidden until GetCharacter enables it, and names it with its slot index.
    /// </summary>
    private void MakeChickens(GameObject[] p_instances, GameObject p_prefab, int p_index, string p_name)
    {
        p_instances[p_index] = Instantiate(p_prefab, transform.position, transform.rotation) as GameObject;
        p_instances[p_index].SetActiveRecursively(false);
        p_instances[p_index].name = p_name+p_index;
    }

    /// <summary>
    /// Returns the next pooled instance for p_type, activated, at the given position and rotation.
    /// </summary>
    public GameObject GetCharacter(int p_type, Vector3 p_positon, Quaternion p_rotation)
    {
        // An id that matches no case leaves m_obj unchanged. The object from the previous call
        // (null before any spawn) is then what the stats step and the return see.
        switch (p_type)
        {
            // Every case takes the next slot, sets position and rotation, and only then activates,
            // so the instance appears at the requested pose rather than where it last was.
            case Constants.CLASSIC:
                m_obj = m_classic[GetNextClassic()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            case Constants.FLAMING:
                m_obj = m_flaming[GetNextFlaming()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            case Constants.COLDCUT:
                m_obj = m_coldcut[GetNextColdcut()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            case Constants.ZAPPY:
                m_obj = m_zappy[GetNextZappy()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            case Constants.HARD:
                m_obj = m_hard[GetNextHard()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            case Constants.ZOMBIE:
                m_obj = m_zombie[GetNextZombie()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            case Constants.MUMMY:
                m_obj = m_mummy[GetNextMummy()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            case Constants.BOXER:
                m_obj = m_boxer[GetNextBoxer()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            case Constants.MAD:
                m_obj = m_mad[GetNextMad()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            case Constants.PSYCHO:
                m_obj = m_psycho[GetNextPyscho()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            // The two boss ids map to the giantRc and fearlessRc pools, each with its own cursor
            // like the regular kinds.
            case Constants.BOSS_RC:
                m_obj = m_giantRc[GetNextGiantRc()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            case Constants.BOSS_FEARLESS:
                m_obj = m_fearlessRc[GetNextFearlessRc()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            // Golden and kitten are pooled the same way but, per the check below, skip
            // SetEnemyStats.
            case Constants.GOLDEN:
                m_obj = m_golden[GetNextGolden()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
            case Constants.KITTEN:
                m_obj = m_kitten[GetNextKitten()];
                m_obj.transform.position = p_positon;
                m_obj.transform.rotation = p_rotation;
                m_obj.SetActiveRecursively(true);
                break;
        }

        // Kinds ordered before GOLDEN in the Constants enemy ids get enemy stats set for their kind;
        // GOLDEN, KITTEN and any later kinds keep their prefab settings.
        if (p_type < Constants.GOLDEN)
        {
            // Looks up the EnemyScript on the chosen instance and sets its stats for p_type, so
            // stats are applied on every spawn, including for reused slots.
            m_enemyStatsScript = m_obj.GetComponent(typeof(EnemyScript)) as EnemyScript;
            m_enemyStatsScript.SetEnemyStats(p_type);
        }
        
        // The caller gets the reference held in m_obj; the next GetCharacter call overwrites the
        // field but not the caller's copy.
        return m_obj;
    }

    /// <summary>
    /// Pre-increment, then wrap. From -1 the first call gives 0, the 16th gives 15 and the 17th
    /// wraps to 0, reusing that instance even if it is still active in the scene.
    /// </summary>
    public int GetNextClassic()
    {
        ++m_lastclassic;
        if (m_lastclassic > m_charCache - 1)
        {
            m_lastclassic = 0;
        }
        return m_lastclassic;
    }

    public int GetNextFlaming()
    {
        ++m_lastflaming;
        if (m_lastflaming > m_charCache - 1)
        {
            m_lastflaming = 0;
        }
        return m_lastflaming;
    }

    public int GetNextColdcut()
    {
        ++m_lastcoldcut;
        if (m_lastcoldcut > m_charCache - 1)
        {
            m_lastcoldcut = 0;
        }
        return m_lastcoldcut;
    }

    public int GetNextZappy()
    {
        ++m_lastzappy;
        if (m_lastzappy > m_charCache - 1)
        {
            m_lastzappy = 0;
        }
        return m_lastzappy;
    }

    public int GetNextHard()
    {
        ++m_lasthard;
        if (m_lasthard > m_charCache - 1)
        {
            m_lasthard = 0;
        }
        return m_lasthard;
    }

    public int GetNextZombie()
    {
        ++m_lastzombie;
        if (m_lastzombie > m_charCache - 1)
        {
            m_lastzombie = 0;
            m_obj = m_classic[0];
        }
        return m_lastzombie;
    }

    public int GetNextMummy()
    {
        ++m_lastmummy;
        if (m_lastmummy > m_charCache - 1)
        {
            m_lastmummy = 0;
        }
        return m_lastmummy;
    }

    public int GetNextBoxer()
    {
        ++m_lastboxer;
        if (m_lastboxer > m_charCache - 1)
        {
            m_lastboxer = 0;
        }
        return m_lastboxer;
    }

    public int GetNextMad()
    {
        ++m_lastmad;
        if (m_lastmad > m_charCache - 1)
        {
            m_lastmad = 0;
        }
        return m_lastmad;
    }

    public int GetNextPyscho()
    {
        ++m_lastpsycho;
        if (m_lastpsycho > m_charCache - 1)
        {
            m_lastpsycho = 0;
        }
        return m_lastpsycho;
    }

    /// <summary>
    /// Cursor for the BOSS_RC pool; it wraps at 16 like the others.
    /// </summary>
    public int GetNextGiantRc()
    {
        ++m_lastgiantRc;
        if (m_lastgiantRc > m_charCache - 1)
        {
            m_lastgiantRc = 0;
        }
        return m_lastgiantRc;
    }

    public int GetNextFearlessRc()
    {
        ++m_lastfearlessRc;
        if (m_lastfearlessRc > m_charCache - 1)
        {
            m_lastfearlessRc = 0;
        }
        return m_lastfearlessRc;
    }

    public int GetNextGolden()
    {
        ++m_lastgolden;
        if (m_lastgolden > m_charCache - 1)
        {
            m_lastgolden = 0;
        }
        return m_lastgolden;
    }

    /// <summary>
    /// Last of the fourteen per-kind cursors that ResetAtlas rewinds.
    /// </summary>
    public int GetNextKitten()
    {
        ++m_lastkitten;
        if (m_lastkitten > m_charCache - 1)
        {
            m_lastkitten = 0;
        }
        return m_lastkitten;
    }

    /// <summary>
    /// Rewinds all fourteen cursors to -1 so the next spawn of each kind uses slot 0 again.
    /// Instances are neither deactivated nor moved, so any still active stay in the scene until
    /// their slot is reused.
    /// </summary>
    public void ResetAtlas()
    {
        m_lastclassic = -1;
        m_lastflaming = -1;
        m_lastcoldcut = -1;
        m_lastzappy = -1;
        m_lasthard = -1;
        m_lastzombie = -1;
        m_lastmummy = -1;
        m_lastboxer = -1;
        m_lastmad = -1;
        m_lastpsycho = -1;
        m_lastgiantRc = -1;
        m_lastfearlessRc = -1;
        m_lastgolden = -1;
        m_lastkitten = -1;
    }
}
