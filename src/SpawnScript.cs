/*
 * Drives a four-chapter wave sequence, spawning chickens onto a fixed 20-point grid and swapping
 * stage objects as chapters end. Awake copies prefabs, type indices and materials from Constants
 * and builds the grid; Start creates the stages, resets wave state and, for a continued game,
 * jumps to the saved chapter. While the shared GameCoreScript reports START_WAVE, Update calls
 * InitWaves every frame. In NORMAL mode, whenever totalEnemy is at zero or below, the current
 * chapter method advances m_miniWaveCount: calls 1 to 3 spawn groups, and call 4 ends the wave,
 * starts the bonus, changes chapter or calls Victory.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Must sit on a GameObject that also carries CharacterAtlasScript and BonusTimerScript, because
/// Start fetches both with GetComponent and later code uses them with no null check.
/// GuiOptionsScript is fetched the same way, but its one use in InitWaves is guarded against null.
/// </summary>
public class SpawnScript : MonoBehaviour
{   
    // Holds information about the chicken enemies to be instantiated.
    private CharacterAtlasScript atlasScript;
    
    // Object that will hold the GuiOptionsScript
    private GuiOptionsScript m_settings;

    // Variables for holding chicken enemies' prefabs.
    private GameObject m_classicModel;

    /// <summary>
    /// Flaming chickens first spawn singly in the third step of chapter 1 wave index 1, then in
    /// groups of three to five from the next wave on.
    /// </summary>
    private GameObject m_flamingModel;

    private GameObject m_coldcutModel;

    private GameObject m_zappyModel;

    private GameObject m_hardModel;

    private GameObject m_zombieModel;

    private GameObject m_mummyModel;
    
    private GameObject m_boxerModel;
    
    private GameObject m_madModel;
    
    private GameObject m_psychoModel;

    /// <summary>
    /// Paired with the m_bossRC type index; each chapter 3 wave 9 and chapter 4 wave 4 spawns
    /// exactly one, in their third step.
    /// </summary>
    private GameObject m_giantRcModel;

    /// <summary>
    /// Paired with m_fearless; spawned once, as the last group of the final step of chapter 4.
    /// </summary>
    private GameObject m_fearlessRcModel;

    /// <summary>
    /// Spawned by SpawnObstaclePowerup and in the third step of chapter 1's first wave; neither
    /// place adds it to totalEnemy.
    /// </summary>
    private GameObject m_goldenModel;

    /// <summary>
    /// Spawned like the golden chicken, outside totalEnemy, one or two at a time by
    /// SpawnObstaclePowerup or one at a time early in chapter 1.
    /// </summary>
    private GameObject m_kittenModel;

    // Variables for holding stage prefabs.
    private GameObject m_highway;

    /// <summary>
    /// Live instance of the second stage, created in Start at m_initHidePos1 and kept inactive
    /// until chapter 2 moves it to the origin.
    /// </summary>
    private GameObject m_riverside;

    /// <summary>
    /// Created at m_initHidePos2 and kept inactive until chapter 3.
    /// </summary>
    private GameObject m_nightmare;

    /// <summary>
    /// Created at m_initHidePos3 and kept inactive until chapter 4.
    /// </summary>
    private GameObject m_hell;

    // Variables for holding stage prefabs on awake.
    private GameObject m_highwayModel;
    
    /// <summary>
    /// Prefab references filled by InitStages in Awake; Start passes each to Instantiate at most
    /// once.
    /// </summary>
    private GameObject m_riversideModel;
    
    private GameObject m_nightmareModel;
    
    private GameObject m_hellModel;

    // Variables for holding the stages' night materials.
    private Material m_hwNight;

    /// <summary>
    /// Each night material replaces a stage background's material in step 1 of that chapter's wave
    /// index 5, or in InitLastStage when a continued game resumes at wave index 6 or later.
    /// </summary>
    private Material m_riverNight;

    private Material m_nmNight;

    private Material m_hellNight;

    // Number for each chicken type.
    private int m_classic;

	/// <summary>
	/// All type indices are copied from Constants in InitChickenType and passed unchanged as p_type
	/// to SpawnGameObjects and on to the atlas, and as values in the SetEnemyPreview calls.
	/// </summary>
	private int m_flaming;

	private int m_coldcut;

	private int m_zappy;

	private int m_hard;
    
    private int m_mummy;
    
    private int m_zombie;
    
    private int m_boxer;
    
    private int m_mad;
    
    private int m_psycho;

    /// <summary>
    /// Serves as the spawn type for m_giantRcModel and as the lead preview value in chapter 3's
    /// last wave.
    /// </summary>
    private int m_bossRC;

    private int m_fearless;

    /// <summary>
    /// Spawn type for the golden chicken.
    /// </summary>
    private int m_gold;
    
    private int m_kitten;
    
    // Variables for holding stage background.
    private Transform m_highwayBG;

    /// <summary>
    /// Each background field holds the child named background under its stage instance, looked up
    /// once by InitStageBG; its renderer receives the night material.
    /// </summary>
    private Transform m_riverBG;

    private Transform m_nightmareBG;

    private Transform m_hellBG;
    
    // Holds information about the game's logic.
    private GameCoreScript m_coreScript;
    
    // Holds information about the game's sounds.
    private InGameBGMScript m_BGMScript;

    // Holds information about the game's bonus timing.
    private BonusTimerScript m_bonusTimer;
    
    // Keeps track of the initial hide position of each stage.
    private Vector3 m_initHidePos1;

    /// <summary>
    /// x 600 is where the nightmare stage waits. End2ndChapter parks the riverside stage here right
    /// after the nightmare stage moves to the origin, so the outgoing and incoming stages trade
    /// places.
    /// </summary>
    private Vector3 m_initHidePos2;

    /// <summary>
    /// x 1200 is where the hell stage waits. End3rdChapter parks the nightmare stage here in the
    /// same trade.
    /// </summary>
    private Vector3 m_initHidePos3;
    
    // Keeps track of the 20 pre-determined positions of each enemy.
    private Vector3[] gridPosition;
    
    // Rotation angle of the chicken enemies.
    private Quaternion m_rotation;

    /// <summary>
    /// Step within the current wave. It is 0 after NewGame or EndWave and is incremented at the
    /// start of every chapter-method call; values 1 to 3 spawn groups and 4 closes the wave.
    /// </summary>
    private int m_miniWaveCount;

    /// <summary>
    /// Copied from GameCoreScript once in Start. It is read only at the end of chapter 3 to choose
    /// between Victory and moving on to chapter 4.
    /// </summary>
    private bool m_isFull;

	/// <summary>
	/// Awake runs before Start, so the prefab, type and material fields and the grid are filled
	/// when Start instantiates the stages and the wave methods begin spawning.
	/// </summary>
	void Awake ()
	{
        // Every wave counter and state value used below is read from or written to this single
        // shared instance.
        m_coreScript = GameCoreScript.GetInstance();
        // Rotation Angle of the chicken enemies.
        m_rotation = Quaternion.Euler(new Vector3(
                                          transform.rotation.x,
                                          180,
                                          transform.rotation.z));
        // Initializes the 20 pre-determined positions.
        InitGrid();

		// Get all types of stages.
        InitStages();

		// Get all the stages night materials.
		InitStageMaterials();

        // Initializes all types of chicken enemies.
        InitChickenType();

        // Get all chicken enemies' prefabs.
        InitCharacters();
	}

	/// <summary>
	/// Order matters here. The stages must exist before InitStageBG dereferences all four, and
	/// InitLastStage must come after NewGame and InitStageBG, because it moves stages and sets
	/// background materials.
	/// </summary>
	void Start ()
	{
		// Get all scripts
		atlasScript = gameObject.GetComponent(typeof(CharacterAtlasScript)) as
                      CharacterAtlasScript;
        
        // The as cast binds tighter than ??, so an already assigned reference is kept and only a
        // null field is filled by GetComponent on this same GameObject.
        m_bonusTimer = m_bonusTimer
            ?? gameObject.GetComponent(typeof(BonusTimerScript)) as BonusTimerScript;
        
        m_settings = m_settings
            ?? gameObject.GetComponent(typeof(GuiOptionsScript)) as GuiOptionsScript;
        
        // Needs an object tagged GameBGM in the scene; FindWithTag returns null otherwise, and the
        // GetComponent call on that result throws.
        m_BGMScript = m_BGMScript
            ?? GameObject.FindWithTag("GameBGM").GetComponent(typeof(InGameBGMScript)) as InGameBGMScript;

        // Disables the bonus timer on default.
        m_bonusTimer.enabled = false;

        // Gets the full state to check whether the fourth stage follows the third.
        m_isFull = m_coreScript.isFull;

		// Variables for hiding the stages.
        m_initHidePos1 = new Vector3(-600.0f,
                                     transform.position.y, 
                                     transform.position.z);

		// The three hide points lie 600 units apart on x and keep this object's y and z, which
		// puts hidden stages off to the side of the one at the origin.
		m_initHidePos2 = new Vector3(600.0f,
                                     transform.position.y,
                                     transform.position.z);

		m_initHidePos3 = new Vector3(1200.0f,
                                     transform.position.y,
                                     transform.position.z);


        // Default spawnning the first stage.
        if(!GameObject.Find("Highway"))
			m_highway = Instantiate(m_highwayModel, Vector3.zero,
                                    Quaternion.identity) as GameObject;

		// Each later stage is created only if no object with that exact name is found. It is then
		// deactivated with all its children, so it neither renders nor runs scripts until its
		// chapter activates it.
		if(!GameObject.Find("Riverside"))
		{
			m_riverside = Instantiate(m_riversideModel, m_initHidePos1, 
                                      Quaternion.identity) as GameObject;

            m_riverside.SetActiveRecursively(false);
		}
		
		if(!GameObject.Find("Nightmare"))
		{
			m_nightmare = Instantiate(m_nightmareModel, m_initHidePos2, 
                                      Quaternion.identity) as GameObject;

			m_nightmare.SetActiveRecursively(false);
		}

		if(!GameObject.Find("Hell"))
		{
			m_hell = Instantiate(m_hellModel, m_initHidePos3,
                                 Quaternion.identity) as GameObject;

            m_hell.SetActiveRecursively(false);
		}

		// Sets the material of all stages. This has to be
		// placed outside the above if statements due to 
		// the reversed game event.
		InitStageBG();

        // Start the new game.
        NewGame();

		// Fast-forwards the stage wave to the current unlocked wave.
		if(m_coreScript.gameControl == Constants.CONTINUE_GAME)
			InitLastStage();
	}

	/// <summary>
	/// The two checks below are independent. The first drives spawning through InitWaves; the
	/// second closes a bonus wave when its timer expires.
	/// </summary>
	void Update ()
	{
		// Initiate the chapter waves before the game starts or switch 
		// to next wave.
		if(m_coreScript.waveState == Constants.START_WAVE)
			InitWaves();

		// Ends the bonus wave once the timer runs out, unless the wave
		// has already ended.
		if(m_bonusTimer.isTimesUp 
            && m_coreScript.waveState != Constants.END_WAVE)
		{
			// EndWave sets END_WAVE, so this branch fires only once per timeout. waveType is left
			// at BONUS here, and the timer stays disabled until ReadyBonus enables it again.
			EndWave();

            // Turns the bonus timer off after it has served its purpose.
            m_bonusTimer.enabled = false;
		}
	}

	// Starts the new game and resets all game values.
	void NewGame()
	{
		// START_WAVE makes the next Update call InitWaves. With totalEnemy at 0 and the type
		// NORMAL, that first call runs step 1 of the current chapter and wave.
		m_coreScript.waveState = Constants.START_WAVE;
		m_coreScript.waveType = Constants.NORMAL;
		m_coreScript.totalEnemy = 0;
		m_coreScript.fenceState = Constants.FENCE_NO_DMG; // closed fence on default
		m_coreScript.isNewEnemy = 0; // on default always 0
        // Must be 0 so that the next chapter-method call increments it to 1, the first spawning
        // step.
        m_miniWaveCount = 0;
	}

	// Initializes the pre-determined positions of the chicken enemies.
	void InitGrid()
	{
		// y and z values
		float v1 = 0.0f;
		// v1 is the shared y value; v2 to v5 are the four z rows, from 15 to 30 in steps of 5.
		float v2 = 15.0f;
		float v3 = 20.0f;
		float v4 = 25.0f;
		float v5 = 30.0f;

		// x values
		float w1 = -10.0f;
		// Five x columns from -10 to 10 in steps of 5.
		float w2 = -5.0f;
		float w3 = 0.0f;
		float w4 = 5.0f;
		float w5 = 10.0f;

		// The entries are in row-major order: index = row * 5 + column, where the row picks z and
		// the column picks x. For example, index 7 is row 1, column 2, giving (0, 0, 20), and
		// index 19 is (10, 0, 30). The array holds exactly 20 entries, so any index drawn in
		// SpawnGameObjects must stay below 20.
		gridPosition = new Vector3[]
		{	
			GeneratedPosition(w1, v1, v2),		
			GeneratedPosition(w2, v1, v2),		
			GeneratedPosition(w3, v1, v2),		
			GeneratedPosition(w4, v1, v2),		
			GeneratedPosition(w5, v1, v2),		
			
			GeneratedPosition(w1, v1, v3),		
			GeneratedPosition(w2, v1, v3),		
			GeneratedPosition(w3, v1, v3),		
			GeneratedPosition(w4, v1, v3),		
			GeneratedPosition(w5, v1, v3),		
			
			GeneratedPosition(w1, v1, v4),		
			GeneratedPosition(w2, v1, v4),		
			GeneratedPosition(w3, v1, v4),		
			GeneratedPosition(w4, v1, v4),		
			GeneratedPosition(w5, v1, v4),		
			
			GeneratedPosition(w1, v1, v5),		
			GeneratedPosition(w2, v1, v5),		
			GeneratedPosition(w3, v1, v5),		
			GeneratedPosition(w4, v1, v5),		
			GeneratedPosition(w5, v1, v5)
		};
	}

	// Gets the chicken enemies' prefabs.
    void InitCharacters()
    {
        // These are reference assignments from Constants; no prefab is instantiated until a spawn
        // call asks the atlas for a character.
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

    // Initializes chicken enemies' index.
    void InitChickenType()
    {
        // These indices reach CharacterAtlasScript.GetCharacter unchanged, as the p_type argument
        // of SpawnGameObjects.
        m_classic = Constants.CLASSIC;
        m_flaming = Constants.FLAMING;
        m_coldcut = Constants.COLDCUT;
        m_zappy = Constants.ZAPPY;
        m_hard = Constants.HARD;
        m_mummy = Constants.MUMMY;
        m_zombie = Constants.ZOMBIE;
        m_boxer = Constants.BOXER;
        m_mad = Constants.MAD;
        m_psycho = Constants.PSYCHO;
		m_bossRC = Constants.BOSS_RC;
		m_fearless = Constants.BOSS_FEARLESS;
        m_gold = Constants.GOLDEN;
        m_kitten = Constants.KITTEN;
    }

	// Gets the stages' prefabs.
	void InitStages()
	{
		// Only references are stored here; Start instantiates them, and only when no object of the
		// stage's name already exists.
		m_highwayModel = Constants.HIGHWAY;
		m_riversideModel = Constants.RIVERSIDE;
		m_nightmareModel = Constants.NIGHTMARE;
		m_hellModel = Constants.HELL;
	}

	// Gets the stages' background.
	void InitStageBG()
	{
		// Every stage field is dereferenced here, so all four instances must be set first. Find
		// with a plain name searches only direct children and returns null if none is named
		// background.
		m_highwayBG = m_highway.transform.Find("background");
		m_riverBG = m_riverside.transform.Find("background");
		m_nightmareBG = m_nightmare.transform.Find("background");
		m_hellBG = m_hell.transform.Find("background");
	}

	// Gets the stages background night materials.
	void InitStageMaterials()
	{
		m_hwNight = Constants.HWNIGHT_MAT;
		m_riverNight = Constants.RIVERNIGHT_MAT;
		m_nmNight = Constants.NMNIGHT_MAT;
		m_hellNight = Constants.HELLNIGHT_MAT;
	}

	// Switches to current stage and changes to night in which it was unlocked.
	void InitLastStage()
	{
        // Starts over from the first wave once all waves are cleared.
		if(m_coreScript.waveCount >= 10)
			m_coreScript.waveCount = 0;

		// Chapters 2 to 4 share one pattern. The highway, which Start left at the origin, is
		// hidden and deactivated, and then the saved chapter's stage is moved to the origin and
		// activated; any stages in between stay hidden where Start put them.
		switch(m_coreScript.chapter)
		{
			case Constants.CHAPTER1:  

				// Night applies from wave 6 on; wave 5 turns it on itself when it starts.
				if(m_coreScript.waveCount >= 6)
					m_highwayBG.renderer.material = m_hwNight;

            break;
                
			case Constants.CHAPTER2: 

				// Deactivating before moving keeps the highway from being shown at its new place,
				// mirroring End1stChapter.
				m_highway.SetActiveRecursively(false);
				m_highway.transform.position = m_initHidePos1;
				m_riverside.transform.position = Vector3.zero;
				m_riverside.SetActiveRecursively(true);

                // For example, continuing chapter 2 at wave index 7 applies the night material
                // right away, while resuming at 5 leaves daylight until that wave's first step
                // sets it.
                if(m_coreScript.waveCount >= 6)
				    m_riverBG.renderer.material = m_riverNight;

            break;

			case Constants.CHAPTER3:  

				m_highway.SetActiveRecursively(false);
				m_highway.transform.position = m_initHidePos1;
				m_nightmare.transform.position = Vector3.zero;
				m_nightmare.SetActiveRecursively(true);
			
                if(m_coreScript.waveCount >= 6)
				    m_nightmareBG.renderer.material = m_nmNight;

			break;

			case Constants.CHAPTER4:  

				m_highway.SetActiveRecursively(false);
				m_highway.transform.position = m_initHidePos1;
				// The hell stage comes from x 1200 to the origin; the nightmare stage stays
				// inactive at x 600.
				m_hell.transform.position = Vector3.zero;
				m_hell.SetActiveRecursively(true);

                if(m_coreScript.waveCount >= 6)
				    m_hellBG.renderer.material = m_hellNight;

            break;
		}
	}

	// Creates each wave in stage 1. 
	void FirstChapter()
	{
		// Each case is a wave index within the chapter. Each call advances m_miniWaveCount, so
		// four calls, each made once totalEnemy has reached zero, make up one wave.
		switch(m_coreScript.waveCount)
		{
			case 0:	
			// The increment comes before the inner switch, so the first call after EndWave sees 1.
			m_miniWaveCount++;
			
			switch(m_miniWaveCount)
			{
				case 1:
					
					// SetEnemyPreview takes nine type values, and unused slots are passed as -1.
					m_coreScript.SetEnemyPreview( m_classic, -1, -1, -1,
                                                  -1, -1, -1, -1,  -1);

					// totalEnemy is set before spawning and counts only the enemy chickens of this
					// step; here that is the single classic chicken.
					m_coreScript.totalEnemy = 1;
					
					SpawnGameObjects(m_classicModel, m_classic, 
					                 m_coreScript.totalEnemy);
					
					break;

				case 2:
					
					m_coreScript.totalEnemy = 1;
					
					SpawnGameObjects(m_classicModel, m_classic, 
					                 m_coreScript.totalEnemy);

					// This kitten is not added to totalEnemy, which stays at 1 for the one classic
					// chicken.
					SpawnGameObjects(m_kittenModel, m_kitten, 1);
					
					break;

				case 3:
					
					m_coreScript.totalEnemy = 1;

					SpawnGameObjects(m_classicModel, m_classic, 
					                 m_coreScript.totalEnemy);

					SpawnGameObjects(m_kittenModel, m_kitten, 1);

					// This step has three objects on the field but a totalEnemy of 1, since the
					// kitten and golden chicken are extras.
					SpawnGameObjects(m_goldenModel, m_gold, 1);
					
					break;
				
				case 4:

					// EndWave sets END_WAVE and clears totalEnemy and m_miniWaveCount; Update will
					// not call InitWaves again until waveState is START_WAVE once more.
					EndWave();

					break;
			}
			
			break;
			
			case 1:		
			m_miniWaveCount++;
			
			switch(m_miniWaveCount)
			{
				case 1: 

					// isNewEnemy is raised in step 1 and cleared in step 2. The first preview
					// value, m_flaming, is the type that spawns for the first time, singly, in
					// step 3 of this wave.
					m_coreScript.isNewEnemy = 1;

					m_coreScript.SetEnemyPreview(m_flaming, m_classic, -1, -1,
                                                 -1, -1, -1, -1,  -1);
					
					m_coreScript.totalEnemy = 3;
					
					SpawnGameObjects(m_classicModel, m_classic, 
					                 m_coreScript.totalEnemy);
					
					// From this step on, most spawning steps end with SpawnObstaclePowerup, which
					// may add a golden chicken and one or two kittens on top of totalEnemy.
					SpawnObstaclePowerup();

					break;
				
				case 2:

					m_coreScript.isNewEnemy = 0;

					m_coreScript.totalEnemy = 5;
					
					SpawnGameObjects(m_classicModel, m_classic, 
					                 m_coreScript.totalEnemy);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 3:
					
					m_coreScript.totalEnemy = 6;
					
					// 5 classic plus 1 flaming gives the totalEnemy of 6.
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnGameObjects(m_flamingModel, m_flaming, 1);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;
			
			case 2:		
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.SetEnemyPreview(m_classic, m_flaming, -1, -1, 
                                                 -1, -1, -1, -1, -1);

					// The step totals follow the group sizes, here 5 classic plus 3 flaming.
					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnGameObjects(m_flamingModel, m_flaming, 3);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 2:
					
					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_classicModel, m_classic, 4);
					
					SpawnGameObjects(m_flamingModel, m_flaming, 4);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 3:
					
					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_flamingModel, m_flaming, 5);
					
					SpawnGameObjects(m_classicModel, m_classic, 3);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;
			
			case 3:		
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.isNewEnemy = 1;

					// Coldcut is introduced the same way as flaming: it is previewed first here
					// and spawns once in step 3.
					m_coreScript.SetEnemyPreview(m_coldcut, m_classic, 
                                                 m_flaming, -1, -1, -1, -1,
                                                 -1, -1);

					m_coreScript.totalEnemy = 9;
					
					SpawnGameObjects(m_classicModel, m_classic, 4);
					
					SpawnGameObjects(m_flamingModel, m_flaming, 5);
					
					SpawnObstaclePowerup();

					break;
				
				case 2:

					m_coreScript.isNewEnemy = 0;

					m_coreScript.totalEnemy = 10;
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnGameObjects(m_flamingModel, m_flaming, 5);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 3:
					
					m_coreScript.totalEnemy = 11;
					
					SpawnGameObjects(m_flamingModel, m_flaming, 5);
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					// This single coldcut raises the count from 10 to 11: 5 flaming, 5 classic and
					// 1 coldcut.
					SpawnGameObjects(m_coldcutModel, m_coldcut, 1);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;
			
			case 4:		
			m_miniWaveCount++;

			switch(m_miniWaveCount)
			{
				case 1:

					m_coreScript.SetEnemyPreview(m_classic, m_coldcut, -1, -1, 
                                                 -1, -1, -1, -1, -1);

					m_coreScript.totalEnemy = 8;

					SpawnGameObjects(m_classicModel, m_classic, 5);

					SpawnGameObjects(m_coldcutModel, m_coldcut, 3);

					SpawnObstaclePowerup();

					break;
				
				case 2:

					m_coreScript.totalEnemy = 8;

					SpawnGameObjects(m_classicModel, m_classic, 4);

					SpawnGameObjects(m_coldcutModel, m_coldcut, 4);

					SpawnObstaclePowerup();
					
					break;
				
				case 3:
					
					m_coreScript.totalEnemy = 10;
					
					SpawnGameObjects(m_coldcutModel, m_coldcut, 5);
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnObstaclePowerup();

					break;
				
				case 4:

					// Wave index 4 ends through ReadyBonus rather than EndWave alone; ReadyBonus
					// calls EndWave and then switches the wave type to BONUS. The same happens at
					// wave index 4 in all four chapters.
					ReadyBonus();

					break;
			}
			
			break;
			
			case 5:		
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.isNewEnemy = 1;

					m_coreScript.SetEnemyPreview(m_hard, m_classic,
                                                 m_coldcut, -1, -1, -1, -1,
                                                 -1, -1);

					// Night starts in step 1 of wave index 5 and stays for the rest of the
					// chapter; InitLastStage covers continued games that resume past this point.
					m_highwayBG.renderer.material = m_hwNight;

					m_coreScript.totalEnemy = 9;
					
					SpawnGameObjects(m_classicModel, m_classic, 4);
					
					SpawnGameObjects(m_coldcutModel, m_coldcut, 5);
					
					SpawnObstaclePowerup();

					break;
				
				case 2:

					m_coreScript.isNewEnemy = 0;

					m_coreScript.totalEnemy = 10;
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnGameObjects(m_coldcutModel, m_coldcut, 5);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 3:
					
					m_coreScript.totalEnemy = 11;
					
					SpawnGameObjects(m_coldcutModel, m_coldcut, 5);
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					// The newly previewed hard type appears only as this single extra, making 11.
					SpawnGameObjects(m_hardModel, m_hard, 1);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;
			
			case 6:		
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.SetEnemyPreview(m_classic, m_hard, -1, -1, 
                                                 -1, -1, -1, -1, -1);

					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnGameObjects(m_hardModel, m_hard, 3);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 2:
					
					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_classicModel, m_classic, 4);
					
					SpawnGameObjects(m_hardModel, m_hard, 4);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 3:

					m_coreScript.totalEnemy = 8;

					SpawnGameObjects(m_hardModel, m_hard, 5);

					SpawnGameObjects(m_classicModel, m_classic, 3);

					SpawnObstaclePowerup();

					break;
				
				case 4:

					EndWave();

					break;
			}
			
			break;
			
			case 7:		
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.isNewEnemy = 1;

					// Zappy follows the same introduce-then-group pattern, spawning one in step 3
					// and then three to five per group in the next wave.
					m_coreScript.SetEnemyPreview(m_zappy, m_classic, m_hard, 
                                                 -1, -1, -1, -1, -1, -1);

					m_coreScript.totalEnemy = 9;
					
					SpawnGameObjects(m_classicModel, m_classic, 4);
					
					SpawnGameObjects(m_hardModel, m_hard, 5);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 2:
					
					m_coreScript.isNewEnemy = 0;

					m_coreScript.totalEnemy = 10;
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnGameObjects(m_hardModel, m_hard, 5);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 3:

					m_coreScript.totalEnemy = 11;
					
					SpawnGameObjects(m_hardModel, m_hard, 5);
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnGameObjects(m_zappyModel, m_zappy, 1);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;
			
			case 8:		
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.SetEnemyPreview(m_classic, m_zappy, -1, -1,
                                                 -1, -1, -1, -1, -1);

					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnGameObjects(m_zappyModel, m_zappy, 3);
					
					SpawnObstaclePowerup();

					break;
				
				case 2:
					
					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_classicModel, m_classic, 4);
					
					SpawnGameObjects(m_zappyModel, m_zappy, 4);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 3:
					
					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_zappyModel, m_zappy, 5);
					
					SpawnGameObjects(m_classicModel, m_classic, 3);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:

					EndWave();

					break;
			}
			
			break;
			
			case 9:		
			m_miniWaveCount++;

			switch(m_miniWaveCount)
			{
				case 1:

					// m_flaming is previewed for the single flaming chicken spawned in step 3.
					m_coreScript.SetEnemyPreview(m_classic, m_zappy, m_flaming,
                                                 -1, -1, -1, -1, -1, -1);

					m_coreScript.totalEnemy = 9;

					SpawnGameObjects(m_classicModel, m_classic, 4);
					
					SpawnGameObjects(m_zappyModel, m_zappy, 5);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 2:
					
					m_coreScript.totalEnemy = 10;
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnGameObjects(m_zappyModel, m_zappy, 5);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 3:
					
					m_coreScript.totalEnemy = 11;
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnGameObjects(m_zappyModel, m_zappy, 5);
					
					SpawnGameObjects(m_flamingModel, m_flaming, 1);
					
					SpawnObstaclePowerup();

					break;
				
				case 4:
					
					// After wave index 9 the chapter changes. End1stChapter switches stages,
					// advances chapter, closes the wave and leaves waveCount at -1.
					End1stChapter();
					
					break;
			}
			
		break;
		}
    }

    // Creates each wave in stage 2.
    void SecondChapter()
    {
        // Same four-step scheme as FirstChapter, played on the riverside stage.
        switch(m_coreScript.waveCount)
        {
            case 0:     
            m_miniWaveCount++;
            
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_classic, m_flaming, 
                                                 m_coldcut, -1, -1, -1, -1,
                                                 -1, -1);

                    // Through wave index 7, step 1 spawns only classic chickens, 3, 4, 5, 6, 7, 8,
                    // 9 and 10 for wave indices 0 to 7, while the preview lists the types of the
                    // later steps.
                    m_coreScript.totalEnemy = 3;
                    
                    SpawnGameObjects(m_classicModel, m_classic,
                                     m_coreScript.totalEnemy);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 2:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_flamingModel, m_flaming, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_coldcutModel, m_coldcut, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    EndWave();

                    break;
            }
            
            break;
            
            case 1:     
            m_miniWaveCount++;
            
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_classic, m_hard, m_zappy, 
                                                 -1, -1, -1, -1, -1, -1);

                    m_coreScript.totalEnemy = 4;
                    
                    SpawnGameObjects(m_classicModel, m_classic,
                                     m_coreScript.totalEnemy);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 2:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_hardModel, m_hard, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_zappyModel, m_zappy, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 2:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_classic, m_zappy,
                                                 m_coldcut, -1, -1, -1, -1,
                                                 -1, -1);

                    m_coreScript.totalEnemy = 5;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 
                                     m_coreScript.totalEnemy);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 2:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_zappyModel, m_zappy, 5);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_coldcutModel, m_coldcut, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 3:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_classic, m_flaming, 
                                                 m_hard, -1, -1, -1, -1,
                                                 -1, -1);

                    m_coreScript.totalEnemy = 6;
                    
                    SpawnGameObjects(m_classicModel, m_classic,
                                     m_coreScript.totalEnemy);
                    
                    SpawnObstaclePowerup();
                    
                    break;

                case 2:

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_flamingModel, m_flaming, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;

                case 3:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_hardModel, m_hard, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;

                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 4:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_classic, m_coldcut,
                                                 m_zappy, -1, -1, -1, -1,
                                                 -1, -1);

                    m_coreScript.totalEnemy = 7;
                    
                    SpawnGameObjects(m_classicModel, m_classic,
                                     m_coreScript.totalEnemy);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 2:

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_coldcutModel, m_coldcut, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_zappyModel, m_zappy, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    // Chapter 2's bonus round follows wave index 4, as in every chapter.
                    ReadyBonus();

                    break;
            }
            
            break;
            
            case 5:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_classic, m_coldcut, 
                                                 m_hard, -1, -1, -1, -1,
                                                 -1, -1);

                    // The river background turns to night here, before any enemy of this step
                    // spawns.
                    m_riverBG.renderer.material = m_riverNight;

                    m_coreScript.totalEnemy = 8;
                    
                    SpawnGameObjects(m_classicModel, m_classic,
                                     m_coreScript.totalEnemy);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 2:

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_coldcutModel, m_coldcut, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_hardModel, m_hard, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 6:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    // Five preview slots are filled: the classic step comes first, then flaming
                    // with zappy, then coldcut with hard.
                    m_coreScript.SetEnemyPreview(m_classic, m_flaming, 
                                                 m_zappy, m_coldcut, m_hard,
                                                 -1, -1, -1, -1);

                    m_coreScript.totalEnemy = 9;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 
                                     m_coreScript.totalEnemy);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 2:

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_flamingModel, m_flaming, 5);
                    
                    SpawnGameObjects(m_zappyModel, m_zappy, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_coldcutModel, m_coldcut, 5);
                    
                    SpawnGameObjects(m_hardModel, m_hard, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 7:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_classic, m_flaming, 
                                                 m_zappy, m_coldcut, m_hard,
                                                 -1, -1, -1, -1);

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic,
                                     m_coreScript.totalEnemy);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 2:

                    m_coreScript.totalEnemy = 10;
                    
                    // 4 classic, 3 zappy and 3 flaming give the total of 10.
                    SpawnGameObjects(m_classicModel, m_classic, 4);
                    
                    SpawnGameObjects(m_zappyModel, m_zappy, 3);
                    
                    SpawnGameObjects(m_flamingModel, m_flaming, 3);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 4);
                    
                    SpawnGameObjects(m_coldcutModel, m_coldcut, 3);
                    
                    SpawnGameObjects(m_hardModel, m_hard, 3);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 8:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:

                    m_coreScript.isNewEnemy = 1;

                    // The boxer is introduced here and, unlike earlier new types, spawns right
                    // away in step 1, three of them.
                    m_coreScript.SetEnemyPreview(m_boxer, m_classic,
                                                 -1, -1, -1, -1, -1, -1, -1);

                    m_coreScript.totalEnemy = 8;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_boxerModel, m_boxer, 3);
                    
                    SpawnObstaclePowerup();
                    
                    break;

                case 2:

                    m_coreScript.isNewEnemy = 0;

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 5);
                    
                    SpawnGameObjects(m_boxerModel, m_boxer, 5);
                    
                    SpawnObstaclePowerup();
                    
                    break;

                case 3:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 2);
                    
                    // Boxers outnumber classic chickens 8 to 2 in the last spawning step of this
                    // wave.
                    SpawnGameObjects(m_boxerModel, m_boxer, 8);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 9:     
            m_miniWaveCount++;

            switch(m_miniWaveCount)
            {
                case 1:

                    m_coreScript.isNewEnemy = 1;

                    // Mad leads the preview but first spawns in step 2, four of them.
                    m_coreScript.SetEnemyPreview(m_mad, m_hard, m_flaming, 
                                                 m_boxer, -1, -1, -1, -1,  -1);

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_hardModel, m_hard, 2);
                    
                    SpawnGameObjects(m_flamingModel, m_flaming, 2);
                    
                    SpawnGameObjects(m_boxerModel, m_boxer, 6);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 2:

                    m_coreScript.isNewEnemy = 0;

                    m_coreScript.totalEnemy = 12;

                    SpawnGameObjects(m_boxerModel, m_boxer, 6);
                    
                    SpawnGameObjects(m_flamingModel, m_flaming, 2);
                    
                    SpawnGameObjects(m_madModel , m_mad, 4);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 15;
                    
                    SpawnGameObjects(m_flamingModel, m_flaming, 2);
                    
                    SpawnGameObjects(m_hardModel, m_hard, 2);
                    
                    SpawnGameObjects(m_boxerModel, m_boxer, 4);
                    
                    // With 7 mad this is chapter 2's largest step: 2 + 2 + 4 + 7 = 15.
                    SpawnGameObjects(m_madModel, m_mad, 7);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    // End2ndChapter moves play to the nightmare stage and leaves waveCount at -1.
                    End2ndChapter();
                    
                    break;
            }
            
            break;
        }
    }

    // Creates each wave in stage 3.
    void ThirdChapter()
    {
        // Runs on the nightmare stage, where classic chickens give way to the zombie, mummy,
        // psycho and mad types.
        switch(m_coreScript.waveCount)
        {
            case 0:     
            m_miniWaveCount++;
            
            switch(m_miniWaveCount)
            {
                case 1:

                    m_coreScript.isNewEnemy = 1;

                    // The zombie is the new type, first spawning as 2 among 8 classic in step 2.
                    m_coreScript.SetEnemyPreview(m_zombie, m_classic,
                                                 -1, -1, -1, -1, -1, -1, -1);

                    m_coreScript.totalEnemy = 5;
                    
                    SpawnGameObjects(m_classicModel, m_classic,
                                     m_coreScript.totalEnemy);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 2:

                    m_coreScript.isNewEnemy = 0;

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 8);
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 2);
                    
                    SpawnObstaclePowerup();
                    
                    break;

                case 3:

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 8);
                    
                    SpawnGameObjects(m_classicModel, m_classic, 2);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 1:     
            m_miniWaveCount++;
            
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_classic, m_zombie,
                                                 m_flaming, -1, -1, -1, -1,
                                                 -1, -1);

                    m_coreScript.totalEnemy = 8;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 4);
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 4);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 2:

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 8);
                    
                    SpawnGameObjects(m_classicModel, m_classic, 2);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 8);
                    
                    SpawnGameObjects(m_flamingModel, m_flaming, 2);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 2:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:

                    m_coreScript.isNewEnemy = 1;

                    // The mummy is previewed first but appears only in step 3, two of them among
                    // six zombies.
                    m_coreScript.SetEnemyPreview(m_mummy, m_zombie,
                                                 m_coldcut, m_hard, -1, -1,
                                                 -1, -1, -1);

                    m_coreScript.totalEnemy = 8;
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 6);
                    
                    SpawnGameObjects(m_coldcutModel, m_coldcut, 2);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 2:

                    m_coreScript.isNewEnemy = 0;

                    m_coreScript.totalEnemy = 9;
                    
                    SpawnGameObjects(m_coldcutModel, m_coldcut, 3);
                    
                    SpawnGameObjects(m_hardModel, m_hard, 3);
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 3);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:

                    m_coreScript.totalEnemy = 8;
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 6);
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 2);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 3:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:

                    m_coreScript.SetEnemyPreview(m_zombie, m_mummy,
                                                  m_zappy, -1, -1, -1, -1,
                                                 -1, -1);

                    m_coreScript.totalEnemy = 8;
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 4);
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 4);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 2:
                    
                    m_coreScript.totalEnemy = 12;
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 8);
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 4);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 12;
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 6);
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 4);
                    
                    SpawnGameObjects(m_zappyModel, m_zappy, 2);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 4:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.isNewEnemy = 1;

                    // Psycho first spawns in step 3, four of them beside six mummies.
                    m_coreScript.SetEnemyPreview(m_psycho, m_mummy, m_zappy,
                                                 m_flaming, -1, -1, -1, -1, -1);

                    m_coreScript.totalEnemy = 6;
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 4);
                    
                    SpawnGameObjects(m_zappyModel, m_zappy, 2);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 2:

                    m_coreScript.isNewEnemy = 0;

                    m_coreScript.totalEnemy = 12;
                    
                    SpawnGameObjects(m_zappyModel, m_zappy, 2);
                    
                    SpawnGameObjects(m_flamingModel, m_flaming, 2);
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 8);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 6);
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 4);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 4:

                    // Chapter 3's bonus round follows, as in the other chapters.
                    ReadyBonus();

                    break;
            }
            
            break;
            
            case 5:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_psycho, m_mummy, m_zombie,
                                                 -1, -1, -1, -1, -1, -1);

                    // The nightmare background switches to its night material for the rest of the
                    // chapter.
                    m_nightmareBG.renderer.material = m_nmNight;

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 4);
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 2);
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 4);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 2:
                    
                    m_coreScript.totalEnemy = 8;
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 6);
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 2);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 8;
                    
                    SpawnGameObjects(m_psychoModel, m_psycho,
                                     m_coreScript.totalEnemy);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 6:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_psycho, m_flaming, 
                                                 m_mad, m_zappy, -1, -1, -1,
                                                 -1, -1);

                    m_coreScript.totalEnemy = 8;
                    
                    SpawnGameObjects(m_flamingModel, m_flaming, 4);
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 4);
                    
                    // SpawnObstaclePowerup is not called in this step, so only the eight counted
                    // enemies appear; several first steps in the later waves skip it the same way.
                    break;
                
                case 2:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_madModel, m_mad, 2);
                    
                    SpawnGameObjects(m_zappyModel, m_zappy, 4);
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 4);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 12;
                    
                    SpawnGameObjects(m_madModel, m_mad, 6);
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 6);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 7:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_psycho, m_zombie, m_mad,
                                                 m_mummy, -1, -1, -1, -1, -1);

                    m_coreScript.totalEnemy = 8;
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 2);
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 2);
                    
                    SpawnGameObjects(m_madModel, m_mad, 4);
                    
                    break;
                
                case 2:
                    
                    m_coreScript.totalEnemy = 12;
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 4);
                    
                    SpawnGameObjects(m_madModel, m_mad, 8);

                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 12;
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 6);
                    
                    SpawnGameObjects(m_madModel, m_mad, 4);
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 2);
                    
                    SpawnObstaclePowerup();

                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 8:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.SetEnemyPreview(m_zombie, m_classic, m_mad,
                                                 m_mummy, m_psycho, -1,
                                                 -1, -1, -1);

                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_classicModel, m_classic, 4);
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 4);
                    
                    SpawnGameObjects(m_madModel, m_mad, 2);
                    
                    break;
                
                case 2:
                    
                    m_coreScript.totalEnemy = 10;
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 6);
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 2);
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 2);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 14;
                    
                    SpawnGameObjects(m_mummyModel, m_mummy, 4);
                    
                    SpawnGameObjects(m_zombieModel, m_zombie, 4);
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 6);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 4:
                    
                    EndWave();
                    
                    break;
            }
            
            break;
            
            case 9:     
            m_miniWaveCount++;
            switch(m_miniWaveCount)
            {
                case 1:
                    
                    m_coreScript.isNewEnemy = 1;
                    
                    // All nine preview slots are filled here, led by m_bossRC.
                    m_coreScript.SetEnemyPreview(m_bossRC, m_flaming,
                                                 m_zombie, m_zappy, m_coldcut,
                                                 m_boxer, m_hard, m_psycho, m_mad);

                    m_coreScript.totalEnemy = 12;
                    
                    SpawnGameObjects(m_flamingModel, m_flaming, 4);

                    SpawnGameObjects(m_zombieModel, m_zombie, 4);

                    SpawnGameObjects(m_zappyModel, m_zappy, 4);
                    
                    break;

                case 2:

                    m_coreScript.isNewEnemy = 0;
                    
                    m_coreScript.totalEnemy = 12;
                    
                    SpawnGameObjects(m_coldcutModel, m_coldcut, 4);

                    SpawnGameObjects(m_boxerModel, m_boxer, 4);

                    SpawnGameObjects(m_hardModel, m_hard, 4);
                    
                    SpawnObstaclePowerup();
                    
                    break;
                
                case 3:
                    
                    m_coreScript.totalEnemy = 9;
                    
                    SpawnGameObjects(m_psychoModel, m_psycho, 4);

                    SpawnGameObjects(m_madModel, m_mad, 4);

                    // The giant RC boss is counted in totalEnemy: 4 psycho + 4 mad + 1 boss = 9.
                    SpawnGameObjects(m_giantRcModel, m_bossRC, 1);
                    
                    SpawnObstaclePowerup();
                    
                    break;

                case 4:

                    // m_isFull, copied in Start, decides whether the campaign ends after chapter 3
                    // or continues into chapter 4.
                    if(m_isFull == false)
                    {
                        // Victory is called without EndWave, so waveState, totalEnemy and
                        // m_miniWaveCount keep their current values.
                        m_coreScript.Victory();
                    }
                    else
                    {
                        // Taken only when m_isFull is true; it moves play to the hell stage and
                        // leaves waveCount at -1.
                        End3rdChapter();
                        
                        break;
                    }
                    break;
            }
            
            break;
        }
    }

    // Creates each wave in stage 4.
    void FourthChapter()
	{
		// Runs on the hell stage and reuses every type from the earlier chapters, ending with the
		// fearless boss.
		switch(m_coreScript.waveCount)
		{
			case 0:     
			m_miniWaveCount++;
			
			switch(m_miniWaveCount)
			{
				case 1:

					m_coreScript.SetEnemyPreview(m_classic, m_zombie, -1, -1, 
                                                 -1, -1, -1, -1, -1);

					m_coreScript.totalEnemy = 7;
					
					SpawnGameObjects(m_classicModel, m_classic, 4);
					
					SpawnGameObjects(m_zombieModel, m_zombie, 3);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 2:
					
					m_coreScript.totalEnemy = 7;
					
					SpawnGameObjects(m_zombieModel, m_zombie, 4);
					
					SpawnGameObjects(m_classicModel, m_classic, 3);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 3:
					
					m_coreScript.totalEnemy = 10;
					
					SpawnGameObjects(m_zombieModel, m_zombie, 5);
					
					SpawnGameObjects(m_classicModel, m_classic, 5);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;

			case 1:     
			m_miniWaveCount++;
			
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.SetEnemyPreview(m_classic, m_zombie, -1, -1, 
                                                 -1, -1, -1, -1, -1);

					m_coreScript.totalEnemy = 8;
					
					// All eight spawn as classic chickens even though the preview also lists
					// m_zombie, which appears in the later steps of this wave.
					SpawnGameObjects(m_classicModel, m_classic, 
					                 m_coreScript.totalEnemy);
					
					SpawnObstaclePowerup();
					
					break;
					
				case 2:
					
					m_coreScript.totalEnemy = 12;
					
					SpawnGameObjects(m_classicModel, m_classic, 10);
					
					SpawnGameObjects(m_zombieModel, m_zombie, 2);
					
					SpawnObstaclePowerup();
					
					break;
					
				case 3:

					m_coreScript.totalEnemy = 10;
					
					SpawnGameObjects(m_zombieModel, m_zombie, 
					                 m_coreScript.totalEnemy);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;
			
			case 2:     
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.SetEnemyPreview(m_boxer, m_zombie, -1, -1, 
                                                 -1, -1, -1, -1, -1);

					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_boxerModel, m_boxer, 4);
					
					SpawnGameObjects(m_zombieModel, m_zombie, 4);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 2:

					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_zombieModel, m_zombie, 3);
					
					SpawnGameObjects(m_boxerModel, m_boxer, 5);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 3:
					
					m_coreScript.totalEnemy = 10;

					SpawnGameObjects(m_boxerModel, m_boxer, 8);

					SpawnGameObjects(m_zombieModel, m_zombie, 2);

					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;
			
			case 3:     
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
						
						m_coreScript.SetEnemyPreview(m_boxer, m_mad, -1, -1,
                                                     -1, -1, -1, -1, -1);

						m_coreScript.totalEnemy = 10;
						
						SpawnGameObjects(m_boxerModel, m_boxer, 8);
						
						SpawnGameObjects(m_madModel, m_mad, 2);
						
						SpawnObstaclePowerup();
						
						break;
						
					case 2:
						
						m_coreScript.totalEnemy = 10;

						SpawnGameObjects(m_madModel, m_mad, 5);

                        SpawnGameObjects(m_boxerModel, m_boxer, 5);

						SpawnObstaclePowerup();

						break;

					case 3:
						
						m_coreScript.totalEnemy = 10;

						SpawnGameObjects(m_madModel, m_mad, 8);

						SpawnGameObjects(m_boxerModel, m_boxer, 2);

						SpawnObstaclePowerup();

						break;
					
					case 4:
						
						EndWave();

						break;
				}
				
				break;
				
				case 4:     
				m_miniWaveCount++;
				switch(m_miniWaveCount)
				{
					case 1:
						
						// m_bossRC is previewed here because one giant RC spawns in step 3.
						m_coreScript.SetEnemyPreview(m_classic, m_psycho, 
                                                     m_bossRC, -1, -1, -1, -1,
                                                     -1, -1);

						m_coreScript.totalEnemy = 10;
						
						SpawnGameObjects(m_classicModel, m_classic, 9);

						SpawnGameObjects(m_psychoModel, m_psycho, 1);

						SpawnObstaclePowerup();

						break;
					
					case 2:
						
						m_coreScript.totalEnemy = 10;
						
						SpawnGameObjects(m_psychoModel, m_psycho, 5);
						
						SpawnGameObjects(m_classicModel, m_classic, 5);
						
						SpawnObstaclePowerup();
						
						break;
						
					case 3:
						
						m_coreScript.totalEnemy = 7;
						
						SpawnGameObjects(m_psychoModel, m_psycho, 3);
						
						SpawnGameObjects(m_classicModel, m_classic, 3);

                        // The boss is counted: 3 psycho + 3 classic + 1 = 7.
                        SpawnGameObjects(m_giantRcModel, m_bossRC, 1);

						SpawnObstaclePowerup();
						
						break;
					
					case 4:

						// Chapter 4's bonus round follows wave index 4.
						ReadyBonus();

						break;
			    }
			
			break;
			
			case 5:     
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.SetEnemyPreview(m_classic, m_mad, m_flaming, 
                                                 -1, -1, -1, -1, -1, -1);

					// Night arrives in this step as in the other chapters, before the step's
					// enemies spawn.
					m_hellBG.renderer.material = m_hellNight;
					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_madModel, m_mad, 4);
					
					SpawnGameObjects(m_classicModel, m_classic, 4);

					SpawnObstaclePowerup();

					break;
					
				case 2:
					
					m_coreScript.totalEnemy = 8;

					SpawnGameObjects(m_classicModel, m_classic, 4);
					
					SpawnGameObjects(m_flamingModel, m_flaming, 4);
					
					SpawnObstaclePowerup();

					break;
					
				case 3:
					
					m_coreScript.totalEnemy = 8;

					SpawnGameObjects(m_flamingModel, m_flaming, 4);

					SpawnGameObjects(m_madModel, m_mad, 4);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;
			
			case 6:     
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.SetEnemyPreview(m_classic, m_coldcut, m_boxer,
                                                 -1, -1, -1, -1, -1, -1);

					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_classicModel, m_classic, 4);
					
					SpawnGameObjects(m_coldcutModel, m_coldcut, 4);

					break;
					
				case 2:
					
					m_coreScript.totalEnemy = 8;
					
					SpawnGameObjects(m_coldcutModel, m_coldcut, 4);
					
					SpawnGameObjects(m_boxerModel, m_boxer, 4);
					
					SpawnObstaclePowerup();
					
					break;
					
				case 3:
					
					m_coreScript.totalEnemy = 8;

					SpawnGameObjects(m_boxerModel, m_boxer, 4);
					
					SpawnGameObjects(m_classicModel, m_classic, 4);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;
			
			case 7:     
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.SetEnemyPreview(m_hard, m_zappy, m_mummy,
                                                 m_hard, -1, -1, -1, -1, -1);

					m_coreScript.totalEnemy = 9;
					
					SpawnGameObjects(m_hardModel, m_hard, 5);
					
					SpawnGameObjects(m_zappyModel, m_zappy, 4);

					break;
					
				case 2:
					
					m_coreScript.totalEnemy = 9;
					
					SpawnGameObjects(m_zappyModel, m_zappy, 5);
					
					SpawnGameObjects(m_mummyModel, m_mummy, 4);
					
					SpawnObstaclePowerup();
					
					break;
					
				case 3:
					
					m_coreScript.totalEnemy = 9;
					
					SpawnGameObjects(m_mummyModel, m_mummy, 5);
					
					SpawnGameObjects(m_hardModel, m_hard, 4);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;
			
			case 8:     
			m_miniWaveCount++;
			switch(m_miniWaveCount)
			{
				case 1:
					
					m_coreScript.SetEnemyPreview(m_boxer, m_psycho,
                                                 m_flaming, m_hard, -1, -1,
                                                 -1, -1, -1);
					
					m_coreScript.totalEnemy = 7;
					
					SpawnGameObjects(m_boxerModel, m_boxer, 5);
					
					SpawnGameObjects(m_psychoModel, m_psycho, 2);

					break;
					
				case 2:
					
					m_coreScript.totalEnemy = 9;
					
					SpawnGameObjects(m_psychoModel, m_psycho, 5);
					
					SpawnGameObjects(m_flamingModel, m_flaming, 4);
					
					SpawnObstaclePowerup();
					
					break;
					
				case 3:
					
					m_coreScript.totalEnemy = 10;
					
					SpawnGameObjects(m_flamingModel, m_flaming, 5);

					SpawnGameObjects(m_psychoModel, m_psycho, 5);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					EndWave();
					
					break;
			}
			
			break;
			
			case 9:     
			m_miniWaveCount++;

			switch(m_miniWaveCount)
			{
				case 1:

					// The fearless boss is the new type, previewed first and spawned once in step
					// 3.
					m_coreScript.isNewEnemy = 1;

					m_coreScript.SetEnemyPreview(m_fearless, m_classic, m_hard,
                                                 m_mad, m_psycho, -1, -1, -1,
                                                 -1);

					m_coreScript.totalEnemy = 12;

					SpawnGameObjects(m_classicModel, m_classic, 8);

					SpawnGameObjects(m_hardModel, m_hard, 4);
					
					break;
					
				case 2:

					m_coreScript.isNewEnemy = 0;

					m_coreScript.totalEnemy = 12;
					
					SpawnGameObjects(m_madModel, m_mad, 5);

					SpawnGameObjects(m_classicModel, m_classic, 5);

					SpawnGameObjects(m_psychoModel, m_psycho, 2);

					SpawnObstaclePowerup();
					
					break;
					
				case 3:

					m_coreScript.totalEnemy = 5;
					
					SpawnGameObjects(m_psychoModel, m_psycho, 4);

					// The fearless boss closes the chapter's spawns with a small total of 5: 4
					// psycho plus the boss.
					SpawnGameObjects(m_fearlessRcModel, m_fearless, 1);
					
					SpawnObstaclePowerup();
					
					break;
				
				case 4:
					
					// This is the last step of the last chapter. As at the end of chapter 3,
					// Victory runs without EndWave.
					m_coreScript.Victory();
					
					break;
			}
			
			break;
		}
	}

    // Returns a starter wave based on the wave type.
    void InitWaves()
    {
		// The chapter methods run only once the field is empty, with totalEnemy at zero or below;
		// while enemies remain, each frame's call skips both branches.
		if(m_coreScript.waveType == Constants.NORMAL 
           && m_coreScript.totalEnemy <= 0)
	    {
	        // A chapter value other than the four constants matches no case, so nothing spawns.
	        switch(m_coreScript.chapter) 
		    {
			    case Constants.CHAPTER1:  

				FirstChapter();
				    
				break;
				    
			    case Constants.CHAPTER2:  

				SecondChapter();
				    
				break;
				
			    case Constants.CHAPTER3:  
				
				ThirdChapter();
				    
				break;
				
			    case Constants.CHAPTER4:  
				
				FourthChapter();
				    
				break;
	       }
	    }
	    else if(m_coreScript.waveType == Constants.BONUS 
                && m_coreScript.totalEnemy <= 0)
	    {
	        // In BONUS mode a fresh batch of 12 classic chickens arrives each time totalEnemy
	        // reaches zero, for as long as waveState stays START_WAVE; Update ends this when the
	        // bonus timer reports time up.
	        m_coreScript.totalEnemy = 12;

	        SpawnGameObjects(m_classicModel, m_classic,
                             m_coreScript.totalEnemy); 
        }

		// This block runs on every InitWaves call, that is, every frame during START_WAVE, whether
		// or not anything spawned. Music is turned off only on a victory with a GuiOptionsScript
		// whose fromInGame is false; a victory with fromInGame true leaves the music as it is.
		if(m_coreScript.state == Constants.STATE_VICTORY)
		{
			if(m_settings != null && !m_settings.fromInGame)
				m_BGMScript.MusicOff();
		}
		else 
			m_BGMScript.PlayBGMChapters();
	}

	// Ends the current wave.
	void EndWave()
	{
		// totalEnemy and m_miniWaveCount are zeroed here, so the next InitWaves call, once
		// START_WAVE is set again, starts at step 1.
		m_coreScript.waveState = Constants.END_WAVE;
		// Every wave end passes through here, including the bonus and chapter-change paths, since
		// ReadyBonus and the chapter-ending methods call EndWave.
		atlasScript.ResetAtlas();
		m_coreScript.SaveGameResults();
		m_coreScript.totalEnemy = 0;
        m_miniWaveCount = 0;
	}

	// Switches to the next stage.
	void End1stChapter()
    {
		// The highway moves to x -600, the spot the riverside stage has just left.
		m_highway.SetActiveRecursively(false);
		m_highway.transform.position = m_initHidePos1;
		m_riverside.transform.position = Vector3.zero;
		m_riverside.SetActiveRecursively(true);
		
		// chapter is advanced before EndWave, so SaveGameResults runs with the new chapter already
		// set.
		m_coreScript.chapter++;
		
		EndWave();
		
		// This is set after EndWave. No wave case handles -1, so the chapter methods spawn nothing
		// and leave m_miniWaveCount alone while waveCount stays at -1; one increment would land on
		// case 0.
		m_coreScript.waveCount = -1;
    }

	// Switches to the next stage.
	void End2ndChapter()
    {
		m_riverside.SetActiveRecursively(false);
		// The riverside stage takes x 600, vacated by the nightmare stage.
		m_riverside.transform.position = m_initHidePos2;
		m_nightmare.transform.position = Vector3.zero;
		m_nightmare.SetActiveRecursively(true);
		
		m_coreScript.chapter++;
		
		EndWave();
		
		m_coreScript.waveCount = -1;
    }

	// Switches to the next stage.
	void End3rdChapter() 
	{
		m_nightmare.SetActiveRecursively(false);
		// The nightmare stage takes x 1200, vacated by the hell stage.
		m_nightmare.transform.position = m_initHidePos3;
		m_hell.transform.position = Vector3.zero;
		m_hell.SetActiveRecursively(true);

		// As in the other chapter changes, chapter is advanced before EndWave saves results.
		m_coreScript.chapter++;
		
		EndWave();
		
		m_coreScript.waveCount = -1;
    }

    // Prepares the wave to create bonus enemies.
	void ReadyBonus()
    {
        // EndWave runs first, so the wave is closed and totalEnemy is 0. With waveType BONUS, the
        // next START_WAVE makes InitWaves spawn the 12-chicken batch at once.
        EndWave();

		// Enables the timer to run down to zero.
        m_bonusTimer.enabled = true;

		// Sets the wave type to bonus mode.
        m_coreScript.waveType = Constants.BONUS;
    }

	// Spawns the obstacle powerup.
    void SpawnObstaclePowerup() 
	{
		// Half the time, spawns a golden chicken.
		if(Random.Range(0, 20) < 10) 
			SpawnGameObjects(m_goldenModel, m_gold, 1);

		// Half the time, spawns one or two kittens.
		if(Random.Range(0, 20) < 10) 
		{
			// Integer Random.Range excludes its upper bound, so this yields 1 or 2. Each check
			// above likewise draws 0 to 19, and 10 of those 20 values pass.
			int totalKittens = Random.Range(1, 3);
			SpawnGameObjects(m_kittenModel, m_kitten, totalKittens);
		}
    }

	// Spawn chicken enemies to be rendered in the game.
    void SpawnGameObjects(GameObject p_chicken, int p_type, int p_totalObjects)
    {
        // Collects distinct grid points for this call only. Separate calls, such as the classic
        // and flaming groups of one step, each start with a fresh list and can land on the same
        // points.
        List<Vector3> positions = new List<Vector3>();
		
		// Prevents getting index out of range on the array.
		int randomIndex = Random.Range(0, Constants.MAX_GRID);

		// Prevents the first spawn position from being null
		// before entering the loop below.
		positions.Add(gridPosition[randomIndex]);

        // The loop runs while count <= 10 * p_totalObjects, so it makes 10n + 1 draws after the
        // first pick. For n = 5, count runs from 0 to 50 for 51 draws, making 52 picks in all.
        int count = 0;
		
		// Generates a specific set of random non-repeating positions 
		// based on the total number of chicken enemies to spawn.
        do
        {
			randomIndex = Random.Range(0, Constants.MAX_GRID);
			
			// Contains compares Vector3 values, so a repeated index is skipped and the list grows
			// only with new grid points.
			if(positions.Contains(gridPosition[randomIndex]) == false)
			{	
				positions.Add(gridPosition[randomIndex]);
			}	
            // count rises on every draw, repeat or not, so the number of draws is fixed while the
            // number of distinct points found varies. Only the first p_totalObjects entries are
            // used, in the order found, with the first pick always at index 0.
            count++;
        }
        while(count <= 10 * p_totalObjects);

        // Places each chicken enemy at its random position.
        for(int i = 0;
             i < p_totalObjects; i++)
            atlasScript.GetCharacter(p_type, positions[i], m_rotation);
    }

    // Sets the position x, y, z of each chicken enemy.
    Vector3 GeneratedPosition(float p_x, float p_y, float p_z)
    {
        // InitGrid passes x, the shared y, then the row's z, in that order.
        return new Vector3(p_x, p_y, p_z);
    }
}
