/*
 * Static helpers that build GUIStyles for text and two-state buttons. They choose hi- or lo-res
 * fonts from the screen scale and decide whether the current locale uses the custom fonts.
 */
using UnityEngine;
using Localization = EvtarelExt.Localization;

public class UIHelper : MonoBehaviour 
{
    #region VARIABLES

	private const int IMG_NORMAL = 0;
	private const int IMG_ACTIVE = 1;

    public static TextAnchor TOPLEFT = TextAnchor.UpperLeft;
    public static TextAnchor TOPCENTER = TextAnchor.UpperCenter;
    public static TextAnchor TOPRIGHT = TextAnchor.UpperRight;

    public static TextAnchor MIDCENTER = TextAnchor.MiddleCenter;
    public static TextAnchor MIDLEFT = TextAnchor.MiddleLeft;
    public static TextAnchor MIDRIGHT = TextAnchor.MiddleRight;

    public static TextAnchor BOTTOMCENTER = TextAnchor.LowerCenter;
    public static TextAnchor BOTTOMLEFT = TextAnchor.LowerLeft;
    public static TextAnchor BOTTOMRIGHT = TextAnchor.LowerRight;

    #endregion

    #region STATIC FUNCTIONS
	public static GUIStyle NewTextStyle (Color p_textColor, 
										 TextAnchor p_alignment, 
										 string p_hiResFontId,
										 string p_loResFontId)
	{
		// Text always wraps, and only the normal state gets the colour. The font comes from
		// LocalizedResource by id: the hi-res id when isHiRes, the lo-res id otherwise.
		GUIStyle fontStyle = new GUIStyle() 
            { 
				wordWrap = true,
                normal = { textColor = p_textColor },
                alignment = p_alignment,
				font = isHiRes ? LocalizedResource.getFont(p_hiResFontId) : LocalizedResource.getFont(p_loResFontId)
            };

		return fontStyle;
	}

    public static GUIStyle NewButtonStyle(Texture2D[] p_btnImages)
    {
		// Index 0 is the idle background and index 1 the pressed one, so the array needs at least
		// two entries or this throws IndexOutOfRangeException.
		GUIStyle btnStyle = new GUIStyle()
		{
			normal = { background = p_btnImages[IMG_NORMAL] },
			active = { background = p_btnImages[IMG_ACTIVE] }
		};

		return btnStyle;
    }

    #endregion

	#region PROPERTIES
	
	public static bool useCustomFont
	{ 
		get
		{ 
			// Compares the locale code exactly against a fixed list, calling GetLocale again for
			// each comparison; any code not listed falls back to the default fonts.
			if( Localization.GetLocale().Equals("en") 
			||	Localization.GetLocale().Equals("in")
			||	Localization.GetLocale().Equals("it") 
			||	Localization.GetLocale().Equals("da") 
			||	Localization.GetLocale().Equals("in") 
			||	Localization.GetLocale().Equals("fi")
			||	Localization.GetLocale().Equals("pt")
			||	Localization.GetLocale().Equals("es")
			||	Localization.GetLocale().Equals("tl")
				)
			{
				return true;
			}

			return false;
		}
	}
	
	public static bool isHiRes
	{
		// Sums both axis ratios; for example, 1.0 and 1.0 give 2, which is not above 2, so lo-res
		// fonts are used, while 1.5 and 1.2 give 2.7 and select hi-res.
		get { return Metrics.NormRatioX + Metrics.NormRatioY > 2f; }
	}

	#endregion
}
