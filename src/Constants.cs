/*
 * Central table of game-wide values: integer codes for enemy kinds, states, waves, chapters and
 * fence damage, per-enemy stat arrays indexed by those codes, animation clip names, shop prices,
 * and Unity assets loaded through Resources.Load. The const members are compiled into the code
 * that reads them. The static fields are set by the class's type initializer, in the order they
 * are written, the first time any static field is touched. Every asset load therefore happens at
 * once on that first access, and an asset that is missing or of another type leaves its field
 * null.
 */
using UnityEngine;

public class Constants {
	#region Gameplay Constants
	public const int MAX_GRID = 20;
	public const float MOVEMENT_LIMIT = -12f;
	public const int INITIAL_PLAYER_LIVES = 100;
	/// <summary>
	/// Equals the length of each ENEMY_ array below and is one past BOSS_FEARLESS (11), so codes 0
	/// to 11 index those arrays, while GOLDEN (12) and KITTEN (13) fall outside them.
	/// </summary>
	public const int MAX_ENEMY_TYPE = 12;
	public const int BONUS_COUNTDOWN = 30;
	
	#endregion
	
	#region Game Logic Constants
	/// <summary>
	/// Enemy kind codes; codes 0 to 11 double as indices into ENEMY_POINTS, ENEMY_COINS,
	/// ENEMY_LIVES and the other per-enemy arrays, so renumbering a code shifts which stats it
	/// reads.
	/// </summary>
	public const int CLASSIC 	= 0;
	public const int FLAMING 	= 1;
	public const int COLDCUT 	= 2;
	public const int ZAPPY		= 3;
	public const int HARD		= 4;
	public const int MUMMY		= 5;
	public const int ZOMBIE		= 6;
	public const int BOXER		= 7;
	public const int MAD		= 8;
	public const int PSYCHO		= 9;
	public const int BOSS_RC	= 10;
	public const int BOSS_FEARLESS = 11;
	/// <summary>
	/// GOLDEN and KITTEN have no entry in the per-enemy arrays, so ENEMY_POINTS[GOLDEN] would throw
	/// IndexOutOfRangeException.
	/// </summary>
	public const int GOLDEN		= 12;
	public const int KITTEN		= 13;
	#endregion
	
	#region State Management Constants
	public const int BLINK_END = 0;
	public const int BLINK_START = 1;
	
	/// <summary>
	/// Popup codes 6 to 9 follow the same order as BOSS_RC through KITTEN (10 to 13), so each popup
	/// code is that enemy code minus 4; the two sets are separate numbers and are not
	/// interchangeable.
	/// </summary>
	public const int POPUP_BOSS_RC = 6;
	public const int POPUP_BOSS_FEARLESS = 7;
	public const int POPUP_GOLDEN = 8;
	public const int POPUP_KITTEN = 9;
	#endregion
	
	#region Enemy Constants
	/// <summary>
	/// Shot types 0 to 10 index POWER_DAMAGE, which has 11 entries: POWER_DAMAGE[BURST_TYPE] (7) is
	/// 50, POWER_DAMAGE[POISON_TYPE] (6) is 10, and POWER_DAMAGE[ULTIMATE_TYPE] (10) is 60.
	/// </summary>
	public const int NORMAL_TYPE 	= 0;
	public const int FIRE_TYPE		= 1;
	public const int FREEZE_TYPE	= 2;
	public const int LIGHTNING_TYPE	= 3;
	public const int GROUND_TYPE	= 4;
	
	public const int SLIMY_TYPE		= 5;
	public const int POISON_TYPE	= 6;
	public const int BURST_TYPE		= 7;
	public const int SCATTER_TYPE	= 8;
	public const int ODIN_TYPE		= 9;
	
	public const int ULTIMATE_TYPE	= 10;
	
	/// <summary>
	/// Per-enemy tables, each 12 long and aligned by enemy code: ENEMY_POINTS[BOXER] (7) is 200 and
	/// ENEMY_LIVES[BOSS_FEARLESS] (11) is 2000. They are public static and not readonly, so any
	/// code can replace an element and every later reader sees the change.
	/// </summary>
	public static int[] ENEMY_POINTS = { 50, 80, 80, 80, 80, 150, 100, 200, 250, 300, 1000, 500 };
	public static int[] ENEMY_COINS = { 5, 5, 5, 5, 5, 5, 5, 10, 5, 20, 500, 1000 };
	public static int[] ENEMY_LIVES = { 60, 90, 90, 60, 120, 150, 90, 60, 120, 90, 1000, 2000 };
	public static int[] ENEMY_ATTACK_DMG = { 25, 25, 25, 25, 25, 25, 25, 50, 25, 50, 50, 100 };
	/// <summary>
	/// ZAPPY (3) and BOXER (7) are the fastest at 4, and BOSS_FEARLESS (11) is the slowest at 1.
	/// </summary>
	public static float[] ENEMY_MOVESPEED = { 1.5f, 3f, 3f, 4f, 1.5f, 1.5f, 1.5f, 4f, 1.5f, 1.5f, 1.5f, 1f };
	public static float[] ENEMY_ATTACK_DELAY = { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
	/// <summary>
	/// POISON_DURATION (6) is three times POISON_DELAY (2).
	/// </summary>
	public const int POISON_DAMAGE = 5;
	public const float POISON_DELAY = 2f;
	public const float FROZEN_DURATION = 2f;
	public const float BURN_DURATION = 5f;
	public const float STUN_DURATION = 5f;
	public const float POISON_DURATION = 6f;
	public const float SLIMY_DURATION = 3f;
	
	public const float POWERUP_MOVESPEED = 1.5f;
	public const int POWERUP_POINTS = 100;
	
	public const float OBSTACLE_MOVESPEED = 1f;
	public const int OBSTACLE_DEDUCTION = 200;
	
	/// <summary>
	/// Parallel tiers aligned by index: the range COMBO_MIN[i] to COMBO_MAX[i] pairs with
	/// COMBO_BONUS[i]. The ranges are contiguous from 5 to 199, so a count of 37 falls in tier 2
	/// (20 to 49) with bonus 250, while counts under 5 or over 199 match no tier.
	/// </summary>
	public static int[] COMBO_MIN = { 5, 10, 20, 50, 100, 150 };
	public static int[] COMBO_MAX = { 9, 19, 49, 99, 149, 199 };
	public static int[] COMBO_BONUS = { 50, 100, 250, 600, 1500, 2000 };
	
	public const int NEW_GAME = 0;
	public const int CONTINUE_GAME = 1;
	
	/// <summary>
	/// STATE_PAUSED is -1, so it sits outside the 0-based run of the other states.
	/// </summary>
	public const int STATE_PAUSED 		= -1;
	public const int STATE_NOTSTARTED 	= 0;
	public const int STATE_RUNNING 		= 1;
	public const int STATE_GAMEOVER 	= 2;
	public const int STATE_VICTORY 		= 3;
	
	/// <summary>
	/// Chicken animation states 0 to 7. SLAP, PUNCH and STAB here line up by name with the clip
	/// names and the SFX_SLAP, SFX_PUNCH and SFX_STAB clips below.
	/// </summary>
	public const int CHICKEN_IDLE 	= 0;
	public const int CHICKEN_WALK 	= 1;
	public const int CHICKEN_HIT 	= 2;
	public const int CHICKEN_SLAP 	= 3;
	public const int CHICKEN_PUNCH 	= 4;
	public const int CHICKEN_STAB 	= 5;
	public const int CHICKEN_STOP 	= 6;
	public const int CHICKEN_DEATH 	= 7;
	
	public const int OBSTACLE_IDLE 	= 0;
	public const int OBSTACLE_WALK 	= 1;
	public const int OBSTACLE_DEATH 	= 2;
	#endregion
	
	#region Animation Constants
	/// <summary>
	/// Clip names are matched as exact strings, so case matters: WALK is "Walk" while KITTY_WALK is
	/// "walk", and PUNCH is "3Punch", not "Punch".
	/// </summary>
	public const string RELOAD 	= "Reload";
	public const string SHOOT 	= "Shoot";
	public const string DEATH 	= "Death";
	public const string HIT 	= "Hit";
	public const string IDLE	= "Idle";
	public const string SLAP	= "Slap";
	public const string WALK	= "Walk";
	public const string PUNCH	= "3Punch";
	public const string STAB	= "Stab";
	
	public const string KITTY_WALK = "walk";
	public const string KITTY_DIE = "die";
	
	/// <summary>
	/// Fence clips come in pairs, a resting clip and a hit clip for each level from FENCE_NO_DMG to
	/// FENCE_CRITICAL_DMG; FENCE_DESTROYED has one clip, the same "Death" string as DEATH.
	/// </summary>
	public const string FENCE_ANIM_NODMG 	= "Take 001";
	public const string FENCE_ANIM_NORMALHIT = "Normal_hit";
	
	public const string FENCE_ANIM_MILD 	= "Damage1";
	public const string FENCE_ANIM_MILDHIT 	= "Damage1_hit";
	
	public const string FENCE_ANIM_MOD 		= "Damage2";
	public const string FENCE_ANIM_MODHIT 	= "Damage2_hit";
	
	public const string FENCE_ANIM_CRIT 	= "Damage3";
	public const string FENCE_ANIM_CRITHIT 	= "Damage3_hit";
	
	public const string FENCE_ANIM_DESTROYED = "Death";



	
	#endregion
	
	#region Wave and Chapter Constants
	/// <summary>
	/// START_WAVE, NORMAL, CHAPTER1 and WAVE1 all equal 0, so a value from one group passes for
	/// another with no compiler error; only the place of use tells them apart.
	/// </summary>
	public const int START_WAVE 	= 0;
	public const int END_WAVE 		= 1;
	public const int END_CHAPTER 	= 2;
	
	public const int NORMAL 	= 0;
	public const int BONUS 		= 1;
	
	public const int CHAPTER1 	= 0;
	public const int CHAPTER2 	= 1;
	public const int CHAPTER3 	= 2;
	public const int CHAPTER4 	= 3;
	
	/// <summary>
	/// Waves are 0-based: WAVE10 is 9, so ten waves cover indices 0 to 9.
	/// </summary>
	public const int WAVE1 	= 0;
	public const int WAVE2 	= 1;
	public const int WAVE3 	= 2;
	public const int WAVE4 	= 3;
	public const int WAVE5 	= 4;
	public const int WAVE6 	= 5;
	public const int WAVE7 	= 6;
	public const int WAVE8 	= 7;
	public const int WAVE9 	= 8;
	public const int WAVE10 = 9;
	#endregion
	
	#region Fence Damage Constants
	/// <summary>
	/// Fence damage levels run 0 to 4 as damage grows; levels 0 to 3 have matching materials below,
	/// FENCE_DEFAULT and FENCE_DMG1 to FENCE_DMG3.
	/// </summary>
	public const int FENCE_NO_DMG 		= 0;
	public const int FENCE_MILD_DMG 	= 1;
	public const int FENCE_MODERATE_DMG = 2;
	public const int FENCE_CRITICAL_DMG = 3;
	public const int FENCE_DESTROYED 	= 4;
	#endregion
	
	#region Assets Needed
	
	#region Enemies
	/// <summary>
	/// Path prefixes must stay above the fields that use them. Static initializers run top to
	/// bottom, so a prefix declared later would still be null, and null + "ClassicPrefab" would
	/// load "ClassicPrefab" from the Resources root instead.
	/// </summary>
	public static string ENEMY_PATH = "Prefabs/Enemies/";
	/// <summary>
	/// Resources.Load looks inside Resources folders and takes a path without file extension; the
	/// as cast yields null when the asset is absent or not a GameObject.
	/// </summary>
	public static GameObject CLASSIC_MODEL = 	Resources.Load(ENEMY_PATH + "ClassicPrefab") 	as GameObject;
	public static GameObject FLAMING_MODEL = 	Resources.Load(ENEMY_PATH + "FlamingPrefab") 	as GameObject;
	public static GameObject COLDCUT_MODEL = 	Resources.Load(ENEMY_PATH + "ColdPrefab") 		as GameObject;
	public static GameObject ZAPPY_MODEL = 		Resources.Load(ENEMY_PATH + "ZappyPrefab") 		as GameObject;
	public static GameObject HARD_MODEL = 		Resources.Load(ENEMY_PATH + "HardPrefab") 		as GameObject;
	public static GameObject ZOMBIE_MODEL = 	Resources.Load(ENEMY_PATH + "ZombiePrefab") 	as GameObject;
	public static GameObject MUMMY_MODEL = 		Resources.Load(ENEMY_PATH + "MummyPrefab") 		as GameObject;
	public static GameObject BOXER_MODEL = 		Resources.Load(ENEMY_PATH + "BoxerPrefab") 		as GameObject;
	public static GameObject MAD_MODEL = 		Resources.Load(ENEMY_PATH + "MadPrefab") 		as GameObject;
	public static GameObject PSYCHO_MODEL = 	Resources.Load(ENEMY_PATH + "PsychoPrefab") 	as GameObject;
	
	public static GameObject GIANTRC_MODEL = 	Resources.Load(ENEMY_PATH + "BossClassicPrefab") 	as GameObject;
	public static GameObject FEARLESS_MODEL = 	Resources.Load(ENEMY_PATH + "BossFearlessPrefab") 	as GameObject;

	#endregion
	
	public static string STAGE_PATH = "Prefabs/Stage/";
	public static GameObject HIGHWAY = Resources.Load(STAGE_PATH + "Highway") as GameObject;
	public static GameObject RIVERSIDE = Resources.Load(STAGE_PATH + "Riverside") as GameObject;
	public static GameObject NIGHTMARE = Resources.Load(STAGE_PATH + "Nightmare") as GameObject;
	public static GameObject HELL = Resources.Load(STAGE_PATH + "Hell") as GameObject;
	
	public static string MATERIAL_PATH = "Materials/Enemies/";
	public static Material POISONED_MATERIAL = Resources.Load(MATERIAL_PATH + "PoisonedMaterial") as Material;
	
	public static string STAGEMAT_PATH = "Materials/Environment/";
	/// <summary>
	/// Each stage has a day and a night material under its own subfolder of STAGEMAT_PATH.
	/// </summary>
	public static Material HWDAY_MAT = 		Resources.Load(STAGEMAT_PATH + "Highway/hwDay") 	as Material;
	public static Material HWNIGHT_MAT = 	Resources.Load(STAGEMAT_PATH + "Highway/hwNight") 	as Material;
	
	public static Material RIVERDAY_MAT = 		Resources.Load(STAGEMAT_PATH + "Riverside/riverDay") 	as Material;
	public static Material RIVERNIGHT_MAT = 	Resources.Load(STAGEMAT_PATH + "Riverside/riverNight") 	as Material;
	
	public static Material NMDAY_MAT = 		Resources.Load(STAGEMAT_PATH + "Nightmare/nmDay") 	as Material;
	public static Material NMNIGHT_MAT = 	Resources.Load(STAGEMAT_PATH + "Nightmare/nmNight") as Material;
	
	public static Material HELLDAY_MAT = 	Resources.Load(STAGEMAT_PATH + "Hell/hellDay") 		as Material;
	public static Material HELLNIGHT_MAT = 	Resources.Load(STAGEMAT_PATH + "Hell/hellNight") 	as Material;
	
	public static string SLINGSHOT_PATH		= "Materials/";
	public static Material SLINGSHOT_NORMAL	= Resources.Load(SLINGSHOT_PATH + "slingshotNormal")	as Material;
	public static Material SLINGSHOT_ULTIMATE = Resources.Load(SLINGSHOT_PATH + "slingshotUltimate") as Material;
	
	public static string FENCE_PATH		= "Materials/Fence/";
	public static Material FENCE_DEFAULT = Resources.Load(FENCE_PATH + "woodenfence") as Material;
	public static Material FENCE_DMG1 = Resources.Load(FENCE_PATH + "woodenfence_dmg1") as Material;
	public static Material FENCE_DMG2 = Resources.Load(FENCE_PATH + "woodenfence_dmg2") as Material;
	public static Material FENCE_DMG3 = Resources.Load(FENCE_PATH + "woodenfence_dmg3") as Material;
	
	
	
	/// <summary>
	/// These two loads use literal paths rather than a prefix field.
	/// </summary>
	public static GameObject GOLDEN_MODEL = Resources.Load("Prefabs/Powerups/GoldenPrefab") as GameObject;
	
	public static GameObject KITTEN_MODEL = Resources.Load("Prefabs/Obstacles/KittenPrefab") as GameObject;
	
	//temporarily reloaded here when selecting a chapter from shop
	public static int TMP_SLIMY_QTY = 15;
	public static int TMP_POISON_QTY = 15;
	public static int TMP_BURST_QTY = 10;
	public static int TMP_SCATTER_QTY = 10;
	public static int TMP_ODIN_QTY = 10;

	/// <summary>
	/// Unlike the TMP_ counts above, which are static and can be reassigned at run time with a
	/// global effect, the QTY_ values are const and fixed at compile time.
	/// </summary>
	public const int QTY_SLIMYSTONE = 30;
	public const int QTY_POISON_STONE  = 30;
	public const int QTY_BURSTSHOT = 30;
	public const int QTY_SCATTERSHOT = 30;
	public const int QTY_ODINSTONE = 30;
	public const int PRICE_REPAIRTOOL = 300;
	public const int PRICE_SLIMYSTONE = 500;
	public const int PRICE_POISON_STONE = 500;
	public const int PRICE_BURSTSHOT = 500;
	public const int PRICE_SCATTERSHOT = 500;
	public const int PRICE_ODINSTONE = 1000;
	
	public static int[] PRICE_BULLETSLOT = {3000, 5000};
	/// <summary>
	/// FENCE_DURABILITY has six entries starting at 0, one more than the five prices in
	/// PRICE_FENCEDURABILITY; PRICE_BULLETSLOT holds two prices.
	/// </summary>
	public static int[] PRICE_FENCEDURABILITY = {1500, 3000, 5000, 7500, 10000};
	public static int[] FENCE_DURABILITY = {0, 20, 40, 60, 80, 100}; 
	
	public static int[] POWER_DAMAGE = { 30, 50, 50, 50, 50, 30, 10, 50, 30, 30, 60};
	/// <summary>
	/// POWER_DURATION and POWER_COOLDOWN are static rather than const, so they can be changed at
	/// run time for every reader.
	/// </summary>
	public static float POWER_DURATION = 15f;
	public static float POWER_COOLDOWN = 10f;
	
	#region FONTS
	/// <summary>
	/// The private path fields are read only by the initializers that follow them.
	/// </summary>
	private static string FONT_PATH = "Fonts/";
	public static Font FONT_AUGUSTA = Resources.Load(FONT_PATH + "Augusta") as Font;
	public static Font FONT_ROBINHIT = Resources.Load(FONT_PATH + "RobinHitEffect") as Font;
	public static Font FONT_ROBINPOISON = Resources.Load(FONT_PATH + "RobinPoisonEffect") as Font;
	public static Texture2D CRIT_BG = Resources.Load("Textures/Effects/critical_bg") as Texture2D;
	#endregion
	
	#region Effects
	private static string EFFECT_PATH = "Prefabs/Effects/";
	public static GameObject SMOKE_CAT = Resources.Load(EFFECT_PATH + "SmokeCatPrefab") as GameObject;
	public static GameObject SMOKE_GOLD = Resources.Load(EFFECT_PATH + "SmokeGoldPrefab") as GameObject;
	public static GameObject SMOKE_POISON = Resources.Load(EFFECT_PATH + "SmokePoisonPrefab") as GameObject;
	#endregion
	
	#region BULLETS
	private static string BULLET_PATH = "Prefabs/Bullets/";
	public static GameObject NORMAL_BULLET = Resources.Load(BULLET_PATH + "NormalBulletPrefab") as GameObject;
	public static GameObject BURST_BULLET = Resources.Load(BULLET_PATH + "BurstBulletPrefab") as GameObject;
	public static GameObject FREEZE_BULLET = Resources.Load(BULLET_PATH + "FreezeBulletPrefab") as GameObject;
	public static GameObject FIRE_BULLET = Resources.Load(BULLET_PATH + "FireBulletPrefab") as GameObject;
	public static GameObject LIGHTNING_BULLET = Resources.Load(BULLET_PATH + "LightningBulletPrefab") as GameObject;
	public static GameObject GROUND_BULLET = Resources.Load(BULLET_PATH + "GroundBulletPrefab") as GameObject;
	public static GameObject POISON_BULLET = Resources.Load(BULLET_PATH + "PoisonBulletPrefab") as GameObject;
	public static GameObject ODIN_BULLET = Resources.Load(BULLET_PATH + "OdinBulletPrefab") as GameObject;
	public static GameObject SLIMY_BULLET = Resources.Load(BULLET_PATH + "SlimyBulletPrefab") as GameObject;
	public static GameObject ULTIMATE_BULLET = Resources.Load(BULLET_PATH + "UltimateBulletPrefab") as GameObject;
	#endregion
	
	#region BGM
	private static string BGM_PATH = "Audio/BGM/";
	public static AudioClip BGM_MENU		= Resources.Load(BGM_PATH + "Menu") as AudioClip;
	public static AudioClip BGM_NORMAL		= Resources.Load(BGM_PATH + "Normal") as AudioClip;
	public static AudioClip BGM_RIVER		= Resources.Load(BGM_PATH + "RiverBgm") as AudioClip;
	public static AudioClip BGM_NIGHTMARE	= Resources.Load(BGM_PATH + "NightmareBgm") as AudioClip;
	public static AudioClip BGM_HELL		= Resources.Load(BGM_PATH + "HellBgm") as AudioClip;
	public static AudioClip BGM_BONUS		= Resources.Load(BGM_PATH + "Bonus") as AudioClip;
	public static AudioClip BGM_BOSS1		= Resources.Load(BGM_PATH + "LastBattle") as AudioClip;
	public static AudioClip BGM_BOSS2		= Resources.Load(BGM_PATH + "Quest") as AudioClip;
	public static AudioClip BGM_GAMEOVER	= Resources.Load(BGM_PATH + "Gameover") as AudioClip;
	public static AudioClip BGM_VICTORY	= Resources.Load(BGM_PATH + "Victory") as AudioClip;
	#endregion
	
	#region SFX
	#region Misc
	private static string MISC_SFX_PATH = "Audio/SFX/Misc/";
	public static AudioClip SFX_KITTEN 			= Resources.Load(MISC_SFX_PATH + "kitten") as AudioClip;
	public static AudioClip SFX_POWERUP_HIT 	= Resources.Load(MISC_SFX_PATH + "power_pick") as AudioClip;
	public static AudioClip SFX_FIX_FENCE 		= Resources.Load(MISC_SFX_PATH + "fence_fix") as AudioClip;
	#endregion
	
	#region Slingshot
	private static string SLINGSHOT_SFX_PATH = "Audio/SFX/Slingshot/";
	public static AudioClip SFX_SLINGSHOT 		= Resources.Load(SLINGSHOT_SFX_PATH + "slingshot") as AudioClip;
	public static AudioClip SFX_SLINGSHOTBURST 	= Resources.Load(SLINGSHOT_SFX_PATH + "slingshotBurst") as AudioClip;
	#endregion
	
	#region Enemy Attack Audio
	
	private static string ENEMY_ATTACK_PATH = "Audio/SFX/EnemyAttack/";
	public static AudioClip SFX_SLAP = Resources.Load(ENEMY_ATTACK_PATH + "Slap") as AudioClip;
	public static AudioClip SFX_PUNCH = Resources.Load(ENEMY_ATTACK_PATH + "Punch") as AudioClip;
	public static AudioClip SFX_STAB = Resources.Load(ENEMY_ATTACK_PATH + "Stab") as AudioClip;
	#endregion


	#region Enemy Hit Reactions
	private static string ENEMY_HIT_PATH = "Audio/SFX/EnemyHit/";
	public static AudioClip SFX_NORMAL_HIT 	= Resources.Load(ENEMY_HIT_PATH + "normal_hit") 	as AudioClip;
	public static AudioClip SFX_FROST_HIT 	= Resources.Load(ENEMY_HIT_PATH + "frost_hit") 	as AudioClip;
	/// <summary>
	/// SFX_FIRE_HIT loads the "phoenix_hit" clip, so its asset name differs from its field name.
	/// </summary>
	public static AudioClip SFX_FIRE_HIT 	= Resources.Load(ENEMY_HIT_PATH + "phoenix_hit") 	as AudioClip;
	public static AudioClip SFX_SLIME_HIT 	= Resources.Load(ENEMY_HIT_PATH + "slime_hit") 		as AudioClip;
	#endregion
	
	#region Power Casting Audio
	private static string GOT_POWER_PATH = "Audio/SFX/GotPower/";
	public static AudioClip SFX_BURST_CAST = Resources.Load(GOT_POWER_PATH + "burst_cast") as AudioClip;
	public static AudioClip SFX_POISON_CAST = Resources.Load(GOT_POWER_PATH + "poison_cast") as AudioClip;
	public static AudioClip SFX_SCATTER_CAST = Resources.Load(GOT_POWER_PATH + "scatter_cast") as AudioClip;
	public static AudioClip SFX_SLIME_CAST = Resources.Load(GOT_POWER_PATH + "slime_cast") as AudioClip;
	#endregion
	#endregion
	#endregion
	
	#region Social Networking Constants
	/// <summary>
	/// These are const strings compiled into each caller, so a change takes effect only in code
	/// built after it.
	/// </summary>
	public const string FB_MSG = "posting score and max combo from Slingshot Game";
	public const string FB_CAPTION = "Can you beat my record?";
	public const string FB_PIC = "http://games.example/social/facebook/images/AOTRC.png";
	public const string FB_DESC = "Slingshot Game is an entertaining slingshot-shooting game of roasted chickens from Example Studio Get it now and have fun shooting the slapping roasted chickens!";
	
	public const string FB_ID 		= "YOUR_FACEBOOK_APP_ID";
	public const string FB_LINK 	= "http://games.example/social/facebook/page";
	public const string FB_REDIRECT = "http://games.example/social/facebook/fallbackAttackoftheRoastedChickens.php";
	#endregion
}
