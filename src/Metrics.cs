using UnityEngine;

public class Metrics
{
	public static float Density { get; protected set; }
	public static int DensityDPI { get; protected set; }
	public static int HeightPixels { get; protected set; }
	public static int WidthPixels { get; protected set; }
	public static float ScaledDensity { get; protected set; }
	public static float XDPI { get; protected set; }
	public static float YDPI { get; protected set; }

    //Additional features
    public static float BaseWidth { get; protected set; }
    public static float BaseHeight { get; protected set; }
    public static float NormRatioX { get; protected set; }
    public static float NormRatioY { get; protected set; }

    private const int DEFAULT_SPACING = 4;
    private const float BASE_DPI = 160f;
    private const float BASE_WIDTH = 480f;
    private const float BASE_HEIGHT = 320f;

	/// <summary>
	/// Reads display metrics once. On Android they come from DisplayMetrics through JNI; elsewhere
	/// they come from Screen.
	/// </summary>
	static Metrics()
	{
		// get the screen orientation (used for calculation of base width and height)
       if (Screen.width > Screen.height)
        {
            BaseWidth = BASE_WIDTH;
            BaseHeight = BASE_HEIGHT;
        }
        else
        {
            BaseWidth = BASE_HEIGHT;
            BaseHeight = BASE_WIDTH;
        }

        NormRatioX = Screen.width / BaseWidth;
        NormRatioY = Screen.height / BaseHeight;

		if (Application.platform != RuntimePlatform.Android)
        {
            // Screen.dpi is 0 when it is unknown, so density falls back to the square root of the
            // area ratio; for example 960x640 against 480x320 gives 2, that is 320 dpi.
            if (Screen.dpi == 0)
            {
                Density = Mathf.Sqrt(Screen.width * Screen.height / (BaseWidth * BaseHeight));
                DensityDPI = (int)(Density * BASE_DPI);
            }
            else
            {
                // 160 dpi is density 1, so 320 dpi gives 2.
                Density = Screen.dpi / BASE_DPI;
                DensityDPI = (int)Screen.dpi;
            }

            
            HeightPixels = Screen.height;
			WidthPixels = Screen.width;
			ScaledDensity = Density;
            // Pixels per inch, as Android's xdpi and ydpi; from the density when Screen.dpi is 0.
            XDPI = Density * BASE_DPI;
            YDPI = Density * BASE_DPI;
			return;
		}

        // get activity class object (used for accessing android information)
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaClass displayMetricsClass = new AndroidJavaClass("android.util.DisplayMetrics"))
            {
                using (AndroidJavaObject displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics"))
                {
                    using (AndroidJavaObject activityObj = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        // get window manager
                        using (AndroidJavaObject windowManager = activityObj.Call<AndroidJavaObject>("getWindowManager"))
                        {
                            // get the default display
                            using (AndroidJavaObject defaultDisplay = windowManager.Call<AndroidJavaObject>("getDefaultDisplay"))
                            {
                                // fill the display metric
                                defaultDisplay.Call("getMetrics", displayMetrics);

                                // get the data
                                Density = displayMetrics.Get<float>("density");
                                DensityDPI = displayMetrics.Get<int>("densityDpi");
                                HeightPixels = displayMetrics.Get<int>("heightPixels");
                                WidthPixels = displayMetrics.Get<int>("widthPixels");
                                ScaledDensity = displayMetrics.Get<float>("scaledDensity");
                                XDPI = displayMetrics.Get<float>("xdpi");
                                YDPI = displayMetrics.Get<float>("ydpi");
                            }
                        }
                    }
                }
            }
        }
	}

    /// <summary>
    /// Calculates the dp for the tablet
    /// </summary>
    /// <param name="p_in">In pixels</param>
    public static float ToDp(float p_in)
    {
        // Scales by density and adds 0.5, which rounds when the result is truncated; density 2
        // gives 4 * 2 + 0.5 = 8.5.
        return p_in * Density + 0.5f;
    }

    public static float Gap
    {
        get { return ToDp(DEFAULT_SPACING); }
    }
}
