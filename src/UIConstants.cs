/*
 * Holds the UI's layout numbers, resource folder prefixes, power ids, localized label strings and
 * screen textures, all as static members shared across the whole game. Most texture fields are
 * filled by the Init methods, which load with Resources.Load and first call small helpers for
 * textures used by more than one screen. Those fields stay null until a method that assigns them
 * has run, so a screen needs its Init call before it draws. NewButtonStyle turns a two-entry array
 * into an IMGUI style, with index 0 as the normal background and index 1 as the pressed
 * background. Larger button sets use parallel NORMAL and HIT arrays, where entries with the same
 * index belong together. UnloadMainMenu drops some main menu references and asks Unity to free
 * assets that nothing references.
 */
using UnityEngine;
using StrID = _ILocalizedResource_Impl;

/// <summary>
/// Every member is static or const, so no instance is needed and every caller shares the same
/// fields.
/// </summary>
public class UIConstants {
	// Choose resolution to work with for ease of development
	public const int BASE_WIDTH = 480;
	public const int BASE_HEIGHT = 800;
	public const int BUFFER = 4;
	
	// In-game Resource Paths
	public const string BUTTON_TEXTUREPATH = "Textures/Button/";
	public const string BACKGROUND_TEXTUREPATH = "Textures/Background/";
	public const string MISC_TEXTUREPATH = "Textures/Misc/";
		
	// Audio Related
	public const string SFX_BUTTON = "Audio/SFX/Misc/SFX_ButtonClick";
		
	// Game Specific Ids
	public const int SLOT1 = 1;
	/// <summary>
	/// Slot ids start at 1, while the POWER ids below start at 0.
	/// </summary>
	public const int SLOT2 = 2;
	public const int SLOT3 = 3;
	public const int SLOT4 = 4;
			
	/// <summary>
	/// The power ids 0 to 11 match positions in CONSTANT_BULLETS. For example,
	/// CONSTANT_BULLETS[POWER_MUD] is entry 4, loaded from "inventory_mudStone". A new power needs
	/// its texture inserted at the same index.
	/// </summary>
	public const int POWER_BLANK = 0;
	public const int POWER_FIRE = 1;
	public const int POWER_FREEZE = 2;
	public const int POWER_LIGHTNING = 3;
	public const int POWER_MUD = 4;
	public const int POWER_SLIMY = 5;
	public const int POWER_POISON = 6;
	public const int POWER_BURST = 7;
	public const int POWER_SCATTER = 8;
	public const int POWER_ODIN = 9;
	public const int POWER_NORMAL = 10;
	public const int POWER_ULTIMATE = 11;

	/// <summary>
	/// This field stays null until InitHud or InitShop runs, since both call InitBullets.
	/// </summary>
	public static Texture2D[] CONSTANT_BULLETS;
	
	// Universal Setting, not platform-specific
	private static void InitBullets()
	{
		// The array has 15 entries. Indices 0 to 11 follow the POWER order, and indices 12 to 14
		// hold the lock, fence repair and fence upgrade images, which no POWER constant reaches. A
		// file that is missing or is not a Texture2D becomes a null entry through "as", not an
		// exception.
		CONSTANT_BULLETS = new Texture2D[]{
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_blank_slot") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_fireStone") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_freezeStone") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_lighting") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_mudStone") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_slime") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_poison") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_burst") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_scatter") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_odinStone") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_normal") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "inventory_ultimate_stone") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "lock") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "fence_repair_1") as Texture2D,
				Resources.Load(BUTTON_TEXTUREPATH + "fence_upgrade_1") as Texture2D
				};
	}		
	
	/// <summary>
	/// This field is assigned only by InitBtnFacebook, which InitResults and InitVictory call. It
	/// holds a normal and pressed pair, so it suits NewButtonStyle.
	/// </summary>
	public static Texture2D[] BTN_FACEBOOK;
	  // Universal Setting, not platform-specific
	  private static void InitBtnFacebook()
	  {
	    	BTN_FACEBOOK = new Texture2D[]{
						Resources.Load(BUTTON_TEXTUREPATH + "btn_fb") as Texture2D,
						Resources.Load(BUTTON_TEXTUREPATH + "btn_fb_hit") as Texture2D
				};
	  }
        
	
	/// <summary>
	/// This field is assigned only by InitBtnTwitter, which InitResults and InitVictory call. It
	/// holds a normal and pressed pair.
	/// </summary>
	public static Texture2D[] BTN_TWITTER;
	  // Universal Setting, not platform-specific
	  private static void InitBtnTwitter()
	  {
	    	BTN_TWITTER = new Texture2D[]{
						Resources.Load(BUTTON_TEXTUREPATH + "btn_twitter") as Texture2D,
						Resources.Load(BUTTON_TEXTUREPATH + "btn_twitter_hit") as Texture2D
				};
	  }
        
	
	/// <summary>
	/// This field is loaded by InitExit from InitHud and InitShop. The same two files also appear
	/// in the HUD and main menu button arrays.
	/// </summary>
	public static Texture2D[] BTN_EXIT;
	  // Universal Setting, not platform-specific
	  private static void InitExit()
	  {
	    	BTN_EXIT = new Texture2D[]{
						Resources.Load(BUTTON_TEXTUREPATH + "pop_up_exit") as Texture2D,
						Resources.Load(BUTTON_TEXTUREPATH + "pop_up_exit_hit") as Texture2D
				};
	  }
        
	
	/// <summary>
	/// These are two images from the background folder, not a normal and pressed pair. InitSettings
	/// and InitTutorial load them.
	/// </summary>
	public static Texture2D[] BG_TUTORIAL;
	  // Universal Setting, not platform-specific
	  private static void InitBGTutorial()
	  {
	    	BG_TUTORIAL = new Texture2D[]{
						Resources.Load(BACKGROUND_TEXTUREPATH + "bg_tutorial") as Texture2D,
						Resources.Load(BACKGROUND_TEXTUREPATH + "bg_tutorial2") as Texture2D
				};
	  }
        
	
	/// <summary>
	/// This field is loaded by InitMainMenu and InitHud.
	/// </summary>
	public static Texture2D[] BTN_CANCEL;
	  // Universal Setting, not platform-specific
	  private static void InitBtnCancel()
	  {
	    	BTN_CANCEL = new Texture2D[]{
						Resources.Load(BUTTON_TEXTUREPATH + "cancel") as Texture2D,
						Resources.Load(BUTTON_TEXTUREPATH + "cancel_hit") as Texture2D
				};
	  }
        
	
	/// <summary>
	/// This field is loaded by InitTutorial, InitMainMenu and InitHud.
	/// </summary>
	public static Texture2D[] BTN_YES;
	/// <summary>
	/// Unlike the other shared helpers, this one is public, so it can be called on its own. Each
	/// call builds a new array and replaces the previous reference.
	/// </summary>
	public static void InitBtnYes()
	{
		BTN_YES = new Texture2D[]{
						Resources.Load(BUTTON_TEXTUREPATH + "yes") as Texture2D,
						Resources.Load(BUTTON_TEXTUREPATH + "yes_hit") as Texture2D
				};
	}
	
	/// <summary>
	/// This field is loaded by InitMainMenu and InitHud.
	/// </summary>
	public static Texture2D[] BTN_OK;
	  // Universal Setting, not platform-specific
	  private static void InitBtnOk()
	  {
	    	BTN_OK = new Texture2D[]{
						Resources.Load(BUTTON_TEXTUREPATH + "ok") as Texture2D,
						Resources.Load(BUTTON_TEXTUREPATH + "ok_hit") as Texture2D
				};
	  }
        
	
	/// <summary>
	/// This is a single texture rather than a pair, so it cannot be passed to NewButtonStyle.
	/// InitMainMenu and InitHud load it.
	/// </summary>
	public static Texture2D BG_COMMON_POPUP;
	  // Universal Setting, not platform-specific
	  private static void InitConstantPopup()
	  {
	    BG_COMMON_POPUP  = Resources.Load(BACKGROUND_TEXTUREPATH + "popup1") as Texture2D;
	  }
	

	/// <summary>
	/// This field is loaded by InitSettings, InitTutorial and InitShop.
	/// </summary>
	public static Texture2D[] BTN_BACK;
	  // Universal Setting, not platform-specific
	  private static void InitBack()
	  {
	    	BTN_BACK = new Texture2D[]{
						Resources.Load(BUTTON_TEXTUREPATH + "back") as Texture2D,
						Resources.Load(BUTTON_TEXTUREPATH + "back_hit") as Texture2D
				};
	  }
        
	
	/// <summary>
	/// These are the left and right arrow images, not a normal and pressed pair. InitSettings and
	/// InitTutorial load them through Init_ARROW.
	/// </summary>
	public static Texture2D[] BTN_ARROW;
	  // Universal Setting, not platform-specific
	  private static void Init_ARROW()
	  {
	    	BTN_ARROW = new Texture2D[]{
						Resources.Load(BUTTON_TEXTUREPATH + "arrow_left") as Texture2D,
						Resources.Load(BUTTON_TEXTUREPATH + "arrow_right") as Texture2D
				};
	  }
        
	///////////////////////////////////////////////////////////////////////////////////
	// Settings 
	///////////////////////////////////////////////////////////////////////////////////

	public static Texture2D BG_OPTIONS;
	/// <summary>
	/// The settings textures remain null until InitSettings has run.
	/// </summary>
	public static Texture2D IC_SOUNDS;
	public static Texture2D IC_MUSIC;
	public static Texture2D BG_FEEDBACK;
	/// <summary>
	/// The array size is fixed at two, and the initializer must supply exactly that many entries or
	/// the code does not compile.
	/// </summary>
	public static Texture2D[] BG_OPTIONS_HOLDER;
	
	/// <summary>
	/// These two arrays are parallel, with nine entries each. Entry i of NORMAL pairs with entry i
	/// of HIT, so reorder them together.
	/// </summary>
	public static Texture2D[] BTNS_OPTIONS_NORMAL;
	public static Texture2D[] BTNS_OPTIONS_HIT;
	/// <summary>
	/// InitSettings assigns BTNS_MUSIC_NORMAL, but no method here assigns BTNS_MUSIC_HIT, so it
	/// stays null unless it is set elsewhere.
	/// </summary>
	public static Texture2D[] BTNS_MUSIC_NORMAL;
	public static Texture2D[] BTNS_MUSIC_HIT;

	/// <summary>
	/// Each call loads the shared helpers first, then the settings textures, replacing the earlier
	/// arrays with new ones.
	/// </summary>
	public static void InitSettings()
	{
		// These three helpers are shared with InitTutorial. Loading them here lets the settings
		// screen work even if InitTutorial has never run.
		InitBGTutorial();
		InitBack();
		Init_ARROW();
		
		BG_OPTIONS = Resources.Load(BACKGROUND_TEXTUREPATH + "bg_options") as Texture2D;
		IC_MUSIC = Resources.Load(MISC_TEXTUREPATH + "musicIcon") as Texture2D;
		IC_SOUNDS = Resources.Load(MISC_TEXTUREPATH + "soundIcon") as Texture2D;
		BG_FEEDBACK = Resources.Load(BACKGROUND_TEXTUREPATH + "feedback_bg") as Texture2D;
		BG_OPTIONS_HOLDER = new Texture2D[2]{
					Resources.Load(BACKGROUND_TEXTUREPATH + "bg_for_music_sound1") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "bg_bestscore_combo") as Texture2D			
				};
		BTNS_MUSIC_NORMAL = new Texture2D[2]{
					Resources.Load(BUTTON_TEXTUREPATH + "music_box") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "music_box_check") as Texture2D
				};
		// Entry 5 comes from the background folder, while the other entries come from the button
		// folder. The prefix chosen for each entry decides the folder, so moving a file means
		// changing its prefix too.
		BTNS_OPTIONS_NORMAL = new Texture2D[9]{
					Resources.Load(BUTTON_TEXTUREPATH + "tutorial") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "back") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "musicOn_icon") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "no_music") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "feedback_setting") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "equip_cancel_button") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "reset") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "facebook2") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "twitter2") as Texture2D
				};
		// Entries 2 and 3 are null, so a style built from them has no pressed background of its
		// own.
		BTNS_OPTIONS_HIT = new Texture2D[9]{
					Resources.Load(BUTTON_TEXTUREPATH + "tutorial_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "back_hit") as Texture2D,
					null,
					null,
					Resources.Load(BUTTON_TEXTUREPATH + "feedback_setting_hit") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "equip_cancel_button_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "reset_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "facebook2_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "twitter2_hit") as Texture2D
				};
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	// Tutorial
	///////////////////////////////////////////////////////////////////////////////////
	
	public static Texture BG_LOADING_SCREEN;
	/// <summary>
	/// Both arrays hold two entries and are filled only by InitTutorial.
	/// </summary>
	public static Texture2D[] BTNS_TUTORIAL_NORMAL;
	public static Texture2D[] BTNS_TUTORIAL_HIT;

	/// <summary>
	/// This loads the same three helpers as InitSettings, plus InitBtnYes, before its own textures.
	/// </summary>
	public static void InitTutorial()
	{
		InitBGTutorial();
		InitBack();
		Init_ARROW();
		InitBtnYes();
		
		// The field is declared as Texture but loaded as Texture2D. The assignment works because
		// Texture2D derives from Texture, but readers see only the Texture type.
		BG_LOADING_SCREEN = Resources.Load(BACKGROUND_TEXTUREPATH + "loading_screen") as Texture2D;
		// Entry 0 is an image from the background folder, and entry 1 is the back button.
		BTNS_TUTORIAL_NORMAL = new Texture2D[2]{
					Resources.Load(BACKGROUND_TEXTUREPATH + "tutorial_bg") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "back") as Texture2D
				};
		// Entry 0 is null, so the tutorial image at the same index in NORMAL has no pressed state.
		BTNS_TUTORIAL_HIT = new Texture2D[2]{
					null,
					Resources.Load(BUTTON_TEXTUREPATH + "back_hit") as Texture2D
				};
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	// Main Menu	
	///////////////////////////////////////////////////////////////////////////////////

	public static Texture2D BG_MAINMENU;
	/// <summary>
	/// These fields are filled by InitMainMenu. UnloadMainMenu sets the single textures back to
	/// null.
	/// </summary>
	public static Texture2D BG_FENCE;
	public static Texture2D IMG_CHICKEN;
	public static Texture2D TITLE_GLOW_EFFECT;
	public static Texture2D TITLE_NORMAL;
	public static Texture2D BG_RATE;
	public static Texture2D BG_STARS;
	public static Texture2D BG_GETBONUS;
	public static Texture2D[] BTNS_MAINMENU_NORMAL;
	public static Texture2D[] BTNS_MAINMENU_HIT;
	
	/// <summary>
	/// The f suffix forces float division: 244/255f is about 0.957, 206/255f about 0.808, and
	/// 50/255f about 0.196, with alpha 1. Integer division, 244/255, would give 0. Color is a
	/// struct, so each reader receives a copy.
	/// </summary>
	public static Color ROBIN_YELLOW = new Color(244/255f,206/255f,50/255f,1);
	/// <summary>
	/// This runs once, when the class's static fields are initialized. Prepending "" turns a null
	/// result from GetString into an empty string, because C# string concatenation treats null as
	/// empty.
	/// </summary>
	public static string TITLE = ""+LocalizedResource.GetString(StrID.TITLE);
	
	/// <summary>
	/// This loads the popup, ok, cancel and yes helpers, then the main menu's own textures.
	/// </summary>
	public static void InitMainMenu()
	{
		InitConstantPopup();
		InitBtnOk();
		InitBtnCancel();
		InitBtnYes();
		
		BG_MAINMENU = Resources.Load(BACKGROUND_TEXTUREPATH + "bg_mainMenu") as Texture2D;
		BG_FENCE = Resources.Load (BACKGROUND_TEXTUREPATH + "main_menu_fence") as Texture2D;
		IMG_CHICKEN = Resources.Load(BACKGROUND_TEXTUREPATH + "main_menu_chicken") as Texture2D;
		TITLE_GLOW_EFFECT = Resources.Load(MISC_TEXTUREPATH + "titleGlow") as Texture2D; 
		TITLE_NORMAL = Resources.Load(MISC_TEXTUREPATH + "title") as Texture2D; 
		BG_GETBONUS = Resources.Load(BACKGROUND_TEXTUREPATH + "warning_popup") as Texture2D;
		BG_RATE = Resources.Load(BACKGROUND_TEXTUREPATH + "bg_rate") as Texture2D;
		BG_STARS = Resources.Load(MISC_TEXTUREPATH + "rate_stars") as Texture2D;
		// This array has eleven entries and is parallel to BTNS_MAINMENU_HIT. Entry 7 in both
		// arrays is loaded from the background folder.
		BTNS_MAINMENU_NORMAL = new Texture2D[11] {
					Resources.Load(BUTTON_TEXTUREPATH + "btn_exit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "icon_play") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "shop_inventory") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "settings") as Texture2D,
		  			Resources.Load(BUTTON_TEXTUREPATH + "get_bonus") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "more_apps") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "btn_buy_full") as Texture2D,
		  			Resources.Load(BACKGROUND_TEXTUREPATH + "equip_cancel_button") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "pop_up_exit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "buyFull") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "play_button") as Texture2D
				 };
		BTNS_MAINMENU_HIT = new Texture2D[11] {
					Resources.Load(BUTTON_TEXTUREPATH + "btn_exit_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "icon_play_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "shop_inventory_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "settings_hit") as Texture2D,
		  			Resources.Load(BUTTON_TEXTUREPATH + "get_bonus_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "more_apps_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "btn_buy_full_hit") as Texture2D,
		  			Resources.Load(BACKGROUND_TEXTUREPATH + "equip_cancel_button_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "pop_up_exit_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "buyFull_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "play_button_hit") as Texture2D
				 };
	}
	
	/// <summary>
	/// Only the single-texture fields are cleared here. The two button arrays and the shared popup
	/// and button fields keep their references, so UnloadUnusedAssets cannot release those
	/// textures. Calling InitMainMenu again reloads everything.
	/// </summary>
	public static void UnloadMainMenu()
	{
		BG_MAINMENU = null;
		BG_FENCE = null;
		BG_FENCE = null;
		IMG_CHICKEN = null;
		TITLE_GLOW_EFFECT = null;
		TITLE_NORMAL = null;
		BG_GETBONUS = null;
		BG_RATE = null;
		BG_STARS = null;
		
		// Unity frees only assets with no remaining references. The returned AsyncOperation is not
		// awaited, so memory is released after this method returns.
		Resources.UnloadUnusedAssets();
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	// HUD
	///////////////////////////////////////////////////////////////////////////////////
	public static string BEST_COMBO = ""+LocalizedResource.GetString(StrID.BEST_COMBO);
	/// <summary>
	/// Like TITLE, each label is fetched once at type initialization. A later change in what
	/// GetString returns is not reflected unless a field is reassigned. The leading "" again maps a
	/// null result to an empty string.
	/// </summary>
	public static string BEST_SCORE = ""+LocalizedResource.GetString(StrID.BEST_SCORE);
	public static string NEW_GAME = ""+LocalizedResource.GetString(StrID.NEW_GAME);
	public static string CONTINUE = ""+LocalizedResource.GetString(StrID.CONTINUE);
	public static string EXIT_CONFIRMATION = ""+LocalizedResource.GetString(StrID.EXIT_CONFIRMATION);
	/// <summary>
	/// These fields are assigned only by InitHud.
	/// </summary>
	public static Texture2D SCORES_BG;
	public static Texture2D PAUSE_BG;
	
	public static Texture2D BG_ENEMY_PREVIEW;
	public static Texture2D IC_CHECK;
	public static Texture2D IC_INFINITE;
	public static string NO_ADS_TXT = ""+LocalizedResource.GetString(StrID.NO_ADS);
	public static string FULL_GAME_TXT = ""+LocalizedResource.GetString(StrID.FULLGAME_VERSION);
	public static string ULTIMATE_WEAPON_TXT = ""+LocalizedResource.GetString(StrID.ULTIMATE_WEAPON);
	 public static string SECRET_BOSS = ""+LocalizedResource.GetString(StrID.SECRET_BOSS);
	public static string EQUIP_SLING_SHOT = ""+LocalizedResource.GetString(StrID.EQUIP_SLINGSHOT);
	public static string EQUIP_TXT = ""+LocalizedResource.GetString(StrID.EQUIP);
	public static string CANCEL_TXT = ""+LocalizedResource.GetString(StrID.CANCEL);
	public static string YES_TXT = ""+LocalizedResource.GetString(StrID.YES);
	public static string NO_TXT = ""+LocalizedResource.GetString(StrID.NO);
	public static string NOT_NOW_TXT = ""+LocalizedResource.GetString(StrID.NOT_NOW);
	public static string OPTIONS_TXT = ""+LocalizedResource.GetString(StrID.OPTIONS);
	public static string FEEDBACK_TXT = ""+LocalizedResource.GetString(StrID.FEEDBACK);
	public static string FEEDBACK_MSG = ""+LocalizedResource.GetString(StrID.FEEDBACK_MSG);
	public static string CLOSE_TXT = ""+LocalizedResource.GetString(StrID.CLOSE);
	public static string BUY_REPAIR_TOOL = ""+LocalizedResource.GetString(StrID.BUY_REPAIR_TOOL);
	public static string BUY_SLIMY_STONE = ""+LocalizedResource.GetString(StrID.BUY_SLIMY_STONE);
	public static string BUY_POISON_STONE = ""+LocalizedResource.GetString(StrID.BUY_POISON_STONE);
	public static string BUY_BURST_STONE = ""+LocalizedResource.GetString(StrID.BUY_BURST_STONE);
	public static string BUY_SCATTER_STONE = ""+LocalizedResource.GetString(StrID.BUY_SCATTER_STONE);
	public static string BUY_ODIN_STONE = ""+LocalizedResource.GetString(StrID.BUY_ODIN_STONE);
	public static string UPGRADE_BULLET_SLOT = ""+LocalizedResource.GetString(StrID.UPGRADE_BULLET_SLOT);
	public static string UPGRADE_FENCE = ""+LocalizedResource.GetString(StrID.UPGRADE_FENCE);
	public static string COMBO = ""+LocalizedResource.GetString(StrID.COMBO);
	public static string SCORE = ""+LocalizedResource.GetString(StrID.SCORE);
	public static string CHAPTER = ""+LocalizedResource.GetString(StrID.CHAPTER);
	public static string LEVEL = ""+LocalizedResource.GetString(StrID.LEVEL);
	public static string COINS = ""+LocalizedResource.GetString(StrID.COINS);
	public static string MAINMENU_CONFIRMATION = ""+LocalizedResource.GetString(StrID.MAINMENU_CONFIRMATION);
	public static string SEND_TXT = ""+LocalizedResource.GetString(StrID.SEND);
	public static string OVERWRITE_GAME = ""+LocalizedResource.GetString(StrID.OVERWRITE_GAME);
	public static string VICTORY_TXT = ""+LocalizedResource.GetString(StrID.VICTORY);
	public static string FREE_APP = ""+LocalizedResource.GetString(StrID.FREE_APP);
	public static string RATE_APP = ""+LocalizedResource.GetString(StrID.RATE_APP);
	public static string LOADING_TXT = ""+LocalizedResource.GetString(StrID.LOADING);

	/// <summary>
	/// Entry 1 is null, so a style built from this array has no pressed background.
	/// </summary>
	public static Texture2D[] BTN_REPAIR;
	/// <summary>
	/// These two arrays are parallel, with four entries each. Entry 1 of the HIT array is null.
	/// </summary>
	public static Texture2D[] BTNS_HUD_NORMAL;
	public static Texture2D[] BTNS_HUD_HIT;
	public static Texture2D[] COUNT_DOWN;
	public static Texture2D[] LIFE_BAR;
	/// <summary>
	/// POP_CHIX has twelve non-null entries. ENEMIES has thirteen, with a null at index 0.
	/// </summary>
	public static Texture2D[] POP_CHIX;
	public static Texture2D[] BTN_PAUSE_NORMAL;
	public static Texture2D[] BTN_PAUSE_HIT;
	public static Texture2D[] BTN_INVENTORY_NORMAL;
	public static Texture2D[] BTN_INVENTORY_HIT;
	
	public static Texture2D[] RESULTS_MENU_NORMAL;
	public static Texture2D[] RESULTS_MENU_HIT;
	public static Texture2D[] ENEMIES;
	public static Texture2D[] SELECT_STATE;
	
	/// <summary>
	/// Entry 0 is the lock image, and entry 1 is null.
	/// </summary>
	public static Texture2D[] BTN_SLOTS;
	
	/// <summary>
	/// This field holds a normal and pressed pair, loaded from the background folder.
	/// </summary>
	public static Texture2D[] BG_CHICKEN_ENEMY;
	public static Texture2D BG_GLOWING_CHICKEN;

	/// <summary>
	/// The six helper calls each set separate fields, so their order does not matter. After them
	/// come the HUD's own textures.
	/// </summary>
	public static void InitHud()
	{
		InitExit();
		InitBtnOk();
		InitConstantPopup();
		InitBtnYes();
		InitBtnCancel();
		// This call is shared with InitShop. Whichever of the two runs later replaces
		// CONSTANT_BULLETS with a new array.
		InitBullets();
		
		SCORES_BG = Resources.Load(MISC_TEXTUREPATH + "scoreWaveComboBG") as Texture2D; 
		PAUSE_BG = Resources.Load(BACKGROUND_TEXTUREPATH + "pop_up_pause") as Texture2D; 
		BG_ENEMY_PREVIEW = Resources.Load(BACKGROUND_TEXTUREPATH + "bg_enemyPreview") as Texture2D;
		IC_CHECK = Resources.Load(MISC_TEXTUREPATH + "check") as Texture2D;
		IC_INFINITE = Resources.Load(MISC_TEXTUREPATH + "infinite_sign") as Texture2D;
		
		BG_GLOWING_CHICKEN = Resources.Load(MISC_TEXTUREPATH + "chicken_glow") as Texture2D;		
	  	BG_CHICKEN_ENEMY =  new Texture2D[2]{
					Resources.Load(BACKGROUND_TEXTUREPATH + "chicken_bg") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "chicken_bg_hit") as Texture2D
				};
		BTN_REPAIR = new Texture2D[2]{
					Resources.Load(BUTTON_TEXTUREPATH+ "fence_repair_1") as Texture2D,
					null
				};
		BTNS_HUD_NORMAL = new Texture2D[4]{
					Resources.Load(BUTTON_TEXTUREPATH + "btn_pause") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "btn_ok") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "pop_up_exit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "inventory_icon") as Texture2D
				};
		// The trailing comma is allowed in a C# array initializer, so this still has exactly four
		// entries, matching BTNS_HUD_NORMAL.
		BTNS_HUD_HIT = new Texture2D[4]{
					Resources.Load(BUTTON_TEXTUREPATH + "btn_pause_hit") as Texture2D,
					null,
					Resources.Load(BUTTON_TEXTUREPATH + "pop_up_exit_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "inventory_icon_hit") as Texture2D,
				};
		// Indices 0 to 2 hold the files "1", "2" and "3", so COUNT_DOWN[2] is the texture named
		// "3". Index 3 is null.
		COUNT_DOWN = new Texture2D[4]{
					Resources.Load(MISC_TEXTUREPATH + "1") as Texture2D,
					Resources.Load(MISC_TEXTUREPATH + "2") as Texture2D,
					Resources.Load(MISC_TEXTUREPATH + "3") as Texture2D,
					null
				};
		
		// This array has two entries, and only index 0 is loaded.
		BTN_SLOTS = new Texture2D[2]{
					Resources.Load(BUTTON_TEXTUREPATH + "lock") as Texture2D,
					null
				};
		
		POP_CHIX = new Texture2D[12] {
					Resources.Load(BACKGROUND_TEXTUREPATH + "Popup_classic") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "Popup_flaming_hot") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "popup_cold_cut") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "Popup_zappy") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "Popup_hard_roasted") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "Popup_mummy") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "Popup_zombie") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "Popup_boxer") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "Popup_mad") as Texture2D,
		  			Resources.Load(BACKGROUND_TEXTUREPATH + "Popup_psycho") as Texture2D,
					Resources.Load(BACKGROUND_TEXTUREPATH + "Popup_giant_mad") as Texture2D,
     				Resources.Load(BACKGROUND_TEXTUREPATH + "Popup_giantFearless") as Texture2D
				};
	   
		// Index 0 is null, so a style built from this array shows no background normally and shows
		// "ring_hit" only while pressed.
		SELECT_STATE = new Texture2D[2] {
					null,
		  			Resources.Load(BUTTON_TEXTUREPATH + "ring_hit") as Texture2D 
				};
		
		// These two arrays are parallel, with three entries each, and every entry is loaded from
		// the button folder.
		RESULTS_MENU_NORMAL = new Texture2D[3]{
		    		Resources.Load(BUTTON_TEXTUREPATH + "next") as Texture2D,
		   		 Resources.Load(BUTTON_TEXTUREPATH + "setup") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "shop") as Texture2D
				};
		RESULTS_MENU_HIT = new Texture2D[3]{
					Resources.Load(BUTTON_TEXTUREPATH + "next_hit") as Texture2D,
		   		 	Resources.Load(BUTTON_TEXTUREPATH + "setup_hit") as Texture2D,
		    		Resources.Load(BUTTON_TEXTUREPATH + "shop_hit") as Texture2D
				};
		
		// These two arrays are parallel, with three entries each, and neither contains null.
		BTN_PAUSE_NORMAL = new Texture2D[3] {
					Resources.Load(BUTTON_TEXTUREPATH + "pause_play") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "pause_menu") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "pause_settings") as Texture2D
				};
		BTN_PAUSE_HIT = new Texture2D[3] {
					Resources.Load(BUTTON_TEXTUREPATH + "pause_play_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "pause_menu_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "pause_settings_hit") as Texture2D
				};
		
		// Index 0 is null, so the twelve enemy images sit at indices 1 to 12.
		ENEMIES = new Texture2D[13] {
		      null,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_classic_roasted") as Texture2D,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_flaming_chicken") as Texture2D,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_cold_cut") as Texture2D,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_zappy_chicken") as Texture2D,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_hard_chicken") as Texture2D,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_mummy_chicken") as Texture2D,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_zombie_chicken") as Texture2D,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_boxer_chicken") as Texture2D,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_mad_chicken") as Texture2D,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_psycho_chicken") as Texture2D,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_giant_mad_chicken") as Texture2D,
		      Resources.Load(MISC_TEXTUREPATH + "enemy_giant_fearless") as Texture2D
		 };
	}
	///////////////////////////////////////////////////////////////////////////////////
	// Results Menu
	///////////////////////////////////////////////////////////////////////////////////

	public static Texture2D BG_RESULT;
	public static Texture2D[] BTNS_RESULT_NORMAL;
	public static Texture2D[] BTNS_RESULT_HIT;
	
	/// <summary>
	/// The twitter and facebook helpers are shared with InitVictory. The result buttons load the
	/// same gameover files as the victory buttons, but into separate arrays.
	/// </summary>
	public static void InitResults()
	{
		InitBtnTwitter();
		InitBtnFacebook();
		
		BG_RESULT = Resources.Load(BACKGROUND_TEXTUREPATH + "bg_gameover") as Texture2D;
		BTNS_RESULT_NORMAL = new Texture2D[2] {
					Resources.Load(BUTTON_TEXTUREPATH + "gameover_back") as Texture2D,
		    		Resources.Load(BUTTON_TEXTUREPATH + "gameover_menu") as Texture2D
				};
		BTNS_RESULT_HIT = new Texture2D[2]{
					Resources.Load(BUTTON_TEXTUREPATH + "gameover_back_hit") as Texture2D,
					Resources.Load(BUTTON_TEXTUREPATH + "gameover_menu_hit") as Texture2D
				};
	}
	///////////////////////////////////////////////////////////////////////////////////
	// Victory Menu
	///////////////////////////////////////////////////////////////////////////////////

	public static Texture2D BG_VICTORY;
	public static Texture2D[] BTNS_VICTORY_NORMAL;
	public static Texture2D[] BTNS_VICTORY_HIT;

	/// <summary>
	/// This has the same structure as InitResults. Only the background file differs.
	/// </summary>
	public static void InitVictory()
	{
		InitBtnTwitter();
		InitBtnFacebook();
		
		BG_VICTORY = Resources.Load(BACKGROUND_TEXTUREPATH + "victory") as Texture2D;
		BTNS_VICTORY_NORMAL = new Texture2D[2] {
					Resources.Load(BUTTON_TEXTUREPATH + "gameover_back") as Texture2D,
		    		Resources.Load(BUTTON_TEXTUREPATH + "gameover_menu") as Texture2D
				};
		BTNS_VICTORY_HIT = new Texture2D[2] {
					Resources.Load(BUTTON_TEXTUREPATH + "gameover_back_hit") as Texture2D,
		    		Resources.Load(BUTTON_TEXTUREPATH + "gameover_menu_hit") as Texture2D
				};
	}
	///////////////////////////////////////////////////////////////////////////////////
	// Shop
	///////////////////////////////////////////////////////////////////////////////////
	
	public static Texture2D BG_SHOP_POPUP;
	public static Texture2D MONEY_HOLDER;
	public static Texture2D SHOP_BG;
	public static Texture2D GLOW_BTN;
	
	public static Texture2D[] BTN_BUY_COINS;
	public static Texture2D[] BTN_FREE_COINS;
	public static Texture2D[] BTNS_SHOP_NORMAL;
	public static Texture2D[] BTNS_SHOP_HIT;
	
	public static Texture2D[] SHOP_ITEMS;
	public static Texture2D[] SHOP_ICONS;

	/// <summary>
	/// This loads the back, exit and bullet helpers before the shop's own textures.
	/// </summary>
	public static void InitShop()
	{
		InitBack();
		InitExit();
		InitBullets();
		
		SHOP_BG = Resources.Load(BACKGROUND_TEXTUREPATH + "shop_bg") as Texture2D;
		MONEY_HOLDER = Resources.Load(MISC_TEXTUREPATH + "bg") as Texture2D;
		BG_SHOP_POPUP = Resources.Load(BACKGROUND_TEXTUREPATH + "shop_pop_up1") as Texture2D;
		// The "glow" file is loaded here and again into BTNS_SHOP_NORMAL entry 1.
		GLOW_BTN = Resources.Load(BUTTON_TEXTUREPATH + "glow") as Texture2D;
	
		BTN_BUY_COINS = new Texture2D[2]{
						Resources.Load(BUTTON_TEXTUREPATH + "buy_coins") as Texture2D,
						Resources.Load(BUTTON_TEXTUREPATH + "buy_coins_hit") as Texture2D
					};
		BTN_FREE_COINS = new Texture2D[2]{
						Resources.Load(BUTTON_TEXTUREPATH + "get_free_coins") as Texture2D,
						Resources.Load(BUTTON_TEXTUREPATH + "get_free_coins_hit") as Texture2D
					};
		BTNS_SHOP_NORMAL = new Texture2D[2]{
						Resources.Load(BUTTON_TEXTUREPATH + "get_more_coins") as Texture2D,
						Resources.Load(BUTTON_TEXTUREPATH + "glow") as Texture2D
					};
		// Both entries are null, so neither shop button has a pressed background.
		BTNS_SHOP_HIT = new Texture2D[2] {
						null,
						null
					};
	
		// The array has eight entries, and index 0 is the fence repair image.
		SHOP_ITEMS = new Texture2D[8]{
						Resources.Load(BUTTON_TEXTUREPATH + "shop_fence_repair") as Texture2D,		
						Resources.Load(BUTTON_TEXTUREPATH + "shop_slime_stone") as Texture2D,	  // 1	
						Resources.Load(BUTTON_TEXTUREPATH + "shop_poison_stone") as Texture2D,	  // 2
						Resources.Load(BUTTON_TEXTUREPATH + "shop_burst_stone") as Texture2D,	  // 3
						Resources.Load(BUTTON_TEXTUREPATH + "shop_scatter_stone") as Texture2D,	// 4
						Resources.Load(BUTTON_TEXTUREPATH + "shop_odin_stone") as Texture2D,	  // 5
						Resources.Load(BUTTON_TEXTUREPATH + "shop_unlock_slot") as Texture2D,	  // 6
						Resources.Load(BUTTON_TEXTUREPATH + "shop_fence_upgrade") as Texture2D   // 7
		  			  };
						
		// This array has four entries, all loaded from the misc folder.
		SHOP_ICONS = new Texture2D[4]{
						Resources.Load(MISC_TEXTUREPATH + "mCoin") as Texture2D,
						Resources.Load(MISC_TEXTUREPATH + "bonus_icon") as Texture2D,
						Resources.Load(MISC_TEXTUREPATH + "dollar_icon") as Texture2D,
						Resources.Load(MISC_TEXTUREPATH + "insufficient_coin") as Texture2D			
					 };
	}
		                
	///////////////////////////////////////////////////////////////////////////////////
	// Misc Functions
	///////////////////////////////////////////////////////////////////////////////////
	
	// Universal Setting, not platform-specific
	public static GUIStyle NewButtonStyle(Texture2D[] p_buttonStates)
	{
		// The nested initializers set background on the GUIStyleState objects that GUIStyle
		// already exposes through normal and active. A null array throws NullReferenceException,
		// and an array with fewer than two entries throws IndexOutOfRangeException. Entries beyond
		// index 1 are ignored, and a null entry leaves that state without a background. For
		// example, NewButtonStyle(BTN_OK) shows "ok" normally and "ok_hit" while pressed.
		return new GUIStyle() {
			normal = { background = p_buttonStates[0] },
			active = { background = p_buttonStates[1]}
		};
	}
	
	
	///////////////////////////////////////////////////////////////////////////////////
	// SplashScreen
	///////////////////////////////////////////////////////////////////////////////////
	public static Texture IMG_BG;
	/// <summary>
	/// These fields are set only by InitSplashScreen.
	/// </summary>
	public static Texture IMG_SMOKE;
	public static Texture IMG_GLOW;
	
	/// <summary>
	/// The textures are loaded "as Texture", so the base type accepts any texture asset found at
	/// these paths.
	/// </summary>
	public static void InitSplashScreen()
	{
		IMG_BG = Resources.Load(BACKGROUND_TEXTUREPATH + "menue_splash") as Texture;	
		IMG_SMOKE = Resources.Load(BACKGROUND_TEXTUREPATH + "smokeglow_1024") as Texture;
		IMG_GLOW = Resources.Load(BACKGROUND_TEXTUREPATH + "glow_1024") as Texture;
	}
 }
