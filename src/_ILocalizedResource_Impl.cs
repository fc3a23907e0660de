/*
 * Loads language-specific fonts, assets and strings from Resources folders chosen by the device
 * language. init runs SetLanguage once, which reads the Android default locale (or forces EN in
 * the editor) into m_curLang; getFont, LoadResource and GetString call init before building their
 * paths. Font and asset lookups fall back to the en folder when the current language lacks the
 * item. GetString scans a separator-delimited strings file by index, and encode remaps characters
 * through a per-language charmap.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public partial class _ILocalizedResource_Impl : MonoBehaviour, ILocalizedResource
{
	/// <summary>
	/// Root folder under Resources; paths are built as this plus the Languages member name plus a
	/// sub path, e.g. localization/FR/strings.
	/// </summary>
	public const string RESOURCE_PATH = "localization/";
	
	//=================================================================
	// strings
	public const int Language = 0;
	/// <summary>
	/// Indices passed to GetString, counting separator-terminated entries of the strings file from
	/// 0, so entry 0 is the one named Language.
	/// </summary>
	public const int TITLE	= 1;
	public const int PLAY	= 2;
	public const int PLAY_AGAIN	= 3;
	public const int GET_BONUS	= 4;
	public const int BUY_FULL	= 5;
	public const int NEXT_WAVE	= 6;
	public const int SCORE	= 7;
	public const int LEVEL	= 8;
	public const int COMBO	= 9;
	public const int EQUIP_SLINGSHOT	= 10;
	public const int OK	= 11;
	public const int CANCEL	= 12;
	public const int YES	= 13;
	public const int NO	= 14;
	public const int EQUIP	= 15;
	public const int POWER_UPS	= 16;
	public const int OBSTACLE	= 17;
	public const int ENEMIES	= 18;
	public const int DROP	= 19;
	public const int DEDUCT	= 20;
	public const int GAMEOVER	= 21;
	public const int CONGRATULATIONS	= 22;
	public const int BUYFULL_TXT	= 23;
	public const int WAVE	= 24;
	public const int CURRENT_CREDITS	= 25;
	public const int EARN_EXTRA	= 26;
	public const int FULLGAME_VERSION	= 27;	
	public const int NO_ADS	= 28;
	public const int EXTRA_LIFE	= 29;
	public const int ULTIMATE_WEAPON	= 30;
	public const int BEST_SCORE	= 31;
	public const int SECRET_BOSS	= 32;
	public const int BEST_COMBO	= 33;
	public const int MAX_COMBO	= 34;
	public const int REMAINING_BOSS	= 35;
	public const int CLASSIC_ROASTED_CHICKEN	= 36;
	public const int ZOMBIE_ROASTED_CHICKEN	= 37;
	public const int MUMMY_ROASTED_CHICKEN	= 38;
	public const int BOXER_ROASTED_CHICKEN	= 39;
	public const int MAD_ROASTED_CHICKEN	= 40;
	public const int PSYCHO_ROASTED_CHICKEN	= 41;
	public const int GIANT_CLASSIC_ROASTED_CHICKEN	= 42;
	public const int GIANT_FEARLESS_ROASTED_CHICKEN	= 43;
	public const int KITTEN	= 44;
	public const int GOLDEN_ROASTED_CHICKEN	= 45;
	public const int SCORED_MAX	= 46;
	public const int BEAT_RECORD	= 47;
	public const int AOTRC_IS_ENTERTAINING	= 48;
	public const int GET_NOW	= 49;
	public const int GET_ITNOW_BEAT_ME	= 50;
	public const int CHAPTER	= 51;
	public const int COINS	= 52;
	public const int MAX_UPGRADE	= 53;
	public const int BUY_REPAIR_TOOL = 54;
	public const int BUY_SLIMY_STONE = 55;
	public const int BUY_POISON_STONE = 56;
	public const int BUY_BURST_STONE = 57;
	public const int BUY_SCATTER_STONE = 58;
	public const int BUY_ODIN_STONE = 59;
	public const int UPGRADE_BULLET_SLOT = 60;
	public const int UPGRADE_FENCE = 61;
	public const int INSUFFICIENT_FUND = 62;
	public const int SHOP = 63;
	public const int NO_ADS_XTRA_DURABILITY = 64;
	public const int FIRE_STONE = 65;
	public const int FREEZE_STONE = 66;
	public const int LIGHTNING_STONE = 67;
	public const int GROUND_STONE = 68;
	public const int NEW_GAME = 69;
	public const int EXIT_CONFIRMATION = 70;
	public const int CONTINUE = 71;
	public const int NOT_NOW = 72;
	public const int OPTIONS = 73;
	public const int FEEDBACK = 74;
	public const int FEEDBACK_MSG = 75;
	public const int CLOSE = 76;
	public const int MAINMENU_CONFIRMATION = 77;
	public const int SEND = 78;
	public const int VICTORY = 79;
	public const int OVERWRITE_GAME = 80;
	public const int FREE_APP = 81;
	public const int RATE_APP = 82;
	public const int LOADING = 83;
	
	//=================================================================

	//====
	// private 
	//----
	private Languages m_curLang;
	/// <summary>
	/// Set by init so SetLanguage runs only once per instance.
	/// </summary>
	private bool m_hasInit = false;
	
	/// <summary>
	/// Member names double as folder names and must equal the uppercased locale code that
	/// SetLanguage builds, since Enum.Parse matches them by name.
	/// </summary>
	public enum Languages
	{
		EN,
		AR,
		ZH_CN,
		ZH,
		CS,
		DA,
		NL,
		FI,
		FR,
		DE,
		EL,
		HE,
		HI,
		IN,
		IT,
		JA,
		KO,
		MS,
		NO,
		PL,
		PT,
		RU,
		ES,
		SV,
		TL,
		TH,
		TR,
	}

	private void SetLanguage()
	{		
		// Editor runs always use English and never query the Android locale.
		if (Application.isEditor)
		{
			m_curLang = (Languages)Enum.Parse(typeof(Languages), "EN");
			return;
		}
		
		string language = null;
		// Reads the default Locale through Java; for Chinese the country is appended, so zh with
		// CN becomes zh_CN, which parses to ZH_CN, while zh with TW gives ZH_TW, which has no
		// member and falls back to EN.
		using (AndroidJavaClass cls_Locale = new AndroidJavaClass("java.util.Locale")) {
			using (AndroidJavaObject obj_Locale = cls_Locale.CallStatic<AndroidJavaObject>("getDefault")) {
				language = obj_Locale.Call<string>("getLanguage");
				if (language.CompareTo("zh") == 0)
					language = language + "_" + obj_Locale.Call<string>("getCountry");
				// Java reports Hebrew by its old code "iw"; the enum member is HE.
				if (language.CompareTo("iw") == 0)
					language = "he";
			}
		}
		
		try
		{			
			// Any code without a matching member makes Enum.Parse throw, and the catch then
			// selects EN.
			m_curLang = (Languages)Enum.Parse(typeof(Languages), language.ToUpper());
		}
		catch
		{
			m_curLang = (Languages)Enum.Parse(typeof(Languages), "EN");
		}
	}

	private void init()
	{
		if (m_hasInit == true)
			return;
		
		SetLanguage();
		m_hasInit = true;
	}	
	
	public string encode(string p_str)
	{		
		// encode does not call init itself, so it reads m_curLang as left by earlier calls;
		// without a charmap asset the input comes back unchanged.
		TextAsset txt = Resources.Load(RESOURCE_PATH + m_curLang + "/charmap") as TextAsset;
		
		if (txt == null)
			return p_str;
		
		Dictionary<int, int> map = new Dictionary<int, int>();

		string[] str = (txt as TextAsset).text.Split(',');

		// The final split element is skipped: text "65,66,67," splits into four parts, the last
		// one empty, giving map 65→0, 66→1, 67→2.
		for (int i = 0; i < str.Length - 1; i++)
		{
			// A code listed twice keeps the index of its later position.
			map[Int32.Parse(str[i])] = i;
		}
		
		string returnStr = string.Empty;
		
		char[] p_str_array = p_str.ToCharArray();
		
		// Each character is replaced by the character whose code is its map index, so with the map
		// above "BA" becomes the characters with codes 1 and 0; a character absent from the map
		// throws KeyNotFoundException.
		for (int i = 0; i < p_str_array.Length; i++)
		{
			returnStr += Char.ConvertFromUtf32(map[Convert.ToInt32(p_str_array[i])]);
		}
		
		return returnStr;
	}
	
	public Font getFont(string p_font)
	{
		init();
		
		UnityEngine.Object foundObject = null;
		Font returnFont = null;
		// The path uses the enum name, e.g. localization/FR/Fonts/ plus the font name.
		foundObject = Resources.Load(RESOURCE_PATH + m_curLang + "/Fonts/"+p_font, typeof(UnityEngine.Font));
		returnFont = foundObject as Font;
		
		if (returnFont != null)
			return returnFont;
		
		// Fallback to the en folder; the result is null when neither folder has the font.
		foundObject = Resources.Load(RESOURCE_PATH + "en" + "/Fonts/"+p_font, typeof(UnityEngine.Font));
		returnFont = foundObject as Font;
		
		if (returnFont != null)
			return returnFont;
		
		return returnFont;
	}
	
	public T LoadResource<T>(string p_path) where T : UnityEngine.Object
	{
		init();
		
		UnityEngine.Object foundObject = null;
		T returnResource = null;
		foundObject = Resources.Load(RESOURCE_PATH + m_curLang + "/"+p_path, typeof(T));
		returnResource = foundObject as T;
		
		if (returnResource != null)
			return returnResource;
		
		// Falls back to the lowercase "en" folder when the current language has no such resource;
		// returns null if neither has it.
		foundObject = Resources.Load(RESOURCE_PATH + "en" + "/"+p_path, typeof(T));
		returnResource = foundObject as T;
		
		return returnResource;
	}
	
	public string GetString(int p_stringIdx)
	{
		init();
		
		// The whole strings asset is loaded and rescanned on every call; if the asset is missing,
		// the cast yields null and reading bytes throws.
		System.IO.MemoryStream ms = new MemoryStream((Resources.Load(RESOURCE_PATH + m_curLang + "/strings") as TextAsset).bytes);
		
		System.IO.StreamReader sr = new StreamReader(ms);
		
		int count = 0;
		
		string ret = string.Empty;
		
		while (sr.EndOfStream == false)
		{
			int c = sr.Read();
			
			// Character code 1 ends each entry. For "Hi", code 1, "Play", code 1 with index 1: the
			// first separator finds count 0, clears "Hi" and moves count to 1, and the second
			// returns "Play".
			if (c == 1)
			{
				if (count != p_stringIdx)
				{
					ret = string.Empty;
					count++;
				}
				else
				{
					return ret;
				}
			}
			else
			{
				ret += Char.ConvertFromUtf32 (c);
			}
		}
		// Reached for a negative index, an index past the last entry, or a final entry that has no
		// closing separator.
		return "!string-not-found";
	}
}
