/*
 * Keeps two launch counters in PlayerPrefs and builds score messages for sharing through the
 * Social helper on Facebook and Twitter. DownloadRateCounter fills the static rateCount and
 * downloadCount fields, so it has to run before other code reads them.
 */
using EvtarelExt;

public static class AdsHandlerScript
{
    public static int downloadCount;
    public static int rateCount;
    public static bool isNoAds;

    static AdsHandlerScript()
    {
        if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.Android)
            return;
    }

    public static void DownloadRateCounter()
    {
        rateCount = UnityEngine.PlayerPrefs.GetInt("rateCount", 0);
        // rateCount climbs until 6 is stored: a read of 5 writes 6, and later reads of 6 leave it
        // alone. The field keeps the value that was read, not the one stored.
        if (rateCount <= 5)
        {
            UnityEngine.PlayerPrefs.SetInt("rateCount", rateCount + 1);
            UnityEngine.PlayerPrefs.Save();
        }

        downloadCount = UnityEngine.PlayerPrefs.GetInt("downloadCount", 0);
        // downloadCount only ever goes from 0 to 1, so the field reads 0 only on the run that
        // first stores it.
        if (downloadCount == 0)
        {
            UnityEngine.PlayerPrefs.SetInt("downloadCount", downloadCount + 1);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    public static void ShareFB(int p_score, int p_maxCombo)
    {
        var desc = "I just scored " + p_score + " and max combo of " + p_maxCombo
            + " on Slingshot Game!";

        Social.ShareFacebook(desc,
            "http://social.example/pages/game",
            "Can you beat my record?",
            "Slingshot Game is an entertaining slingshot-shooting game of roasted chickens from " +
                "Evtarel Games Get it now and have fun shooting the slapping roasted chickens!",
            "http://social.example/images/game.png",
            "YOUR_FACEBOOK_APP_ID",
            "http://social.example/fallback.php");
    }

    public static void ShareTwitter(int p_score, int p_maxCombo)
    {
        var desc = "I just scored " + p_score + " and max combo of " + p_maxCombo
                + " in Slingshot Game! Get it now and beat me in shooting roasted chickens!";

        Social.ShareTwitter(desc);
    }
}
