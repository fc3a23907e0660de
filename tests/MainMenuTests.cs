/*
 * Starts the host at the main menu with chosen saved prefs and checks what its popups and buttons
 * draw, print and save. Each test saves PlayerPrefs before the start, sends commands through Run,
 * and reads either Screen(), the drawn controls, or m_output, which keeps all printed output,
 * including what Run returned. The saved counters downloadCount and rateCount decide which popup a
 * visit shows, and ToShopAndBack makes one more visit. Only the quit test runs the host as a
 * separate process, since its Yes ends the program.
 */
using System.Diagnostics;
using System.IO;
using EvtarelExt;
using UnityEngine;
using Xunit;

public class MainMenuTests : HostTest
{
	/// <summary>
	/// The full version button, its popup's Yes, and the close spot that both the download popup
	/// and the quit confirmation use.
	/// </summary>
	const string BuyFull = "click 425 662", BuyFullYes = "click 233 561", PopupClose = "click 339 313";
	/// <summary>
	/// Leaving for the shop and coming back counts as one more menu visit; the frame lets the
	/// returned menu draw before Screen is read.
	/// </summary>
	static readonly string[] ToShopAndBack = { "click 80 455", "click 70 78", "frames 1" };

	/// <summary>Saves the given "key=value" prefs (past the first visit unless given) and starts to the main menu.</summary>
	void StartWith(params string[] prefs)
	{
		// Set first so that a caller's "downloadCount=0" overrides it; e.g.
		// StartWith("downloadCount=0", "rateCount=0") saves 1, then 0, making the start a first
		// visit.
		PlayerPrefs.SetInt("downloadCount", 1);
		// Each entry must be "Key=Value" with an integer value: an entry without '=' throws
		// IndexOutOfRangeException and a non-integer value throws FormatException.
		foreach (var pref in prefs) PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
		PlayerPrefs.Save();
		StartToMainMenu();
	}

	[Fact]
	public void Download_popup_shows_on_the_first_visit_and_the_rate_popup_on_the_sixth_only()
	{
		StartToMainMenu();
		// Seven visits, so the seventh shows that neither popup comes back after its own visit.
		for (int visit = 1; visit <= 7; visit++)
		{
			string screen = Screen();
			Assert.Equal(visit == 1, screen.Contains("\"Download a free app?\""));
			Assert.Equal(visit == 6, screen.Contains("\"Would you like to rate this game?\""));
			// The download popup's button at this spot opens no URL (see the theory below) and
			// only closes it.
			if (visit == 1) Run("click 287 552");
			if (visit == 6) Run("click 290 564");
			Run(ToShopAndBack);
		}
		// Run's output also lands in m_output, so the next line finds the printed rateCount there.
		Assert.Contains("downloadCount=1", Run("prefs"));
		Assert.Contains("rateCount=6", m_output);
	}

	[Theory]
	[InlineData(0, "Download a free app?", 179, 552, "OpenURL: http://games.example/pogi/ako.php")]
	[InlineData(0, "Download a free app?", 287, 552, null)]
	[InlineData(0, "Download a free app?", 339, 313, null)]
	[InlineData(5, "Would you like to rate this game?", 171, 564, "OpenURL: http://play.google.com/store/apps/details?id=com.example.games.roastedchickens")]
	[InlineData(5, "Would you like to rate this game?", 290, 564, null)]
	[InlineData(5, "Would you like to rate this game?", 339, 333, null)]
	public void Visit_popup_Yes_opens_its_URL_and_every_button_closes_it(int rates, string text, int x, int y, string url)
	{
		// rates 0 saves downloadCount 0, making a first visit with the download popup; rates 5
		// saves rateCount 5, so this start is the sixth visit and shows the rate popup.
		StartWith("downloadCount=" + (rates == 0 ? 0 : 1), "rateCount=" + rates);
		Assert.Contains(text, Screen());

		Run($"click {x} {y}", "frames 1");

		Assert.Equal(url != null, m_output.Contains("OpenURL"));
		if (url != null) Assert.Contains(url, m_output);
		Assert.DoesNotContain(text, Screen());
		// Controls behind an open popup draw as "(disabled)", so none may stay that way once it
		// closes.
		Assert.DoesNotContain("(disabled)", Screen());
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(0, 3)]
	public void Play_with_saved_progress_opens_the_play_popup_whose_Continue_loads_the_saved_game(int chapter, int waves)
	{
		StartWith("Chapter=" + chapter, "WaveCount=" + waves);
		// Set to NEW_GAME first, so that CONTINUE_GAME at the end proves that Continue set it.
		GameCoreScript.GetInstance().gameControl = Constants.NEW_GAME;
		Run("click 80 375", "frames 1");
		Assert.Contains("\"Continue\"", Screen());
		Assert.DoesNotContain("Scene:", m_output);

		Run("click 240 475");

		Assert.Contains("Scene: LoadingScene", m_output);
		Assert.Equal(Constants.CONTINUE_GAME, GameCoreScript.GetInstance().gameControl);
	}

	[Theory]
	[InlineData(179, true)]
	[InlineData(287, false)]
	public void New_game_over_saved_progress_asks_first_Yes_resets_the_progress_and_starts_the_tutorial_No_closes(int x, bool yes)
	{
		StartWith("Chapter=2", "WaveCount=3");
		// Play, then the popup's new game button, which asks first when there is saved progress.
		Run("click 80 375", "click 240 395", "frames 1");
		Assert.Contains("This will overwrite your saved game", Screen());

		Run($"click {x} 558", "frames 1");

		Assert.Equal(yes, m_output.Contains("Scene: GuiTutorialScene"));
		// The expected text assumes that prefs prints Chapter on the line right above WaveCount;
		// Yes zeroes both, No keeps 2 and 3.
		Assert.Contains(yes ? "Chapter=0\nWaveCount=0" : "Chapter=2\nWaveCount=3", Run("prefs"));
		if (!yes) Assert.DoesNotContain("overwrite", Screen());
	}

	[Theory]
	[InlineData("click 450 30", "click 287 558")]
	[InlineData("key Escape", PopupClose)]
	public void Exit_opens_the_quit_confirmation_whose_No_and_close_shut_it(string open, string close)
	{
		StartWith();
		Run(open, "frames 1");
		Assert.Contains("\"Do you really want to quit?\"", Screen());

		Run(close, "frames 1");

		Assert.DoesNotContain("quit?", Screen());
		Assert.DoesNotContain("Quit", m_output);
	}

	[Fact]
	public void Quit_confirmation_Yes_ends_the_program()
	{
		// Past the first visit, so no download popup covers the quit confirmation.
		PlayerPrefs.SetInt("downloadCount", 1);
		PlayerPrefs.Save();
		// The host assembly runs under dotnet with "--prefs" and the prefs file, so it reads what
		// was just saved; redirected input lets the test type commands.
		var start = new ProcessStartInfo("dotnet") { WorkingDirectory = m_folder, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
		foreach (var arg in new[] { typeof(Host).Assembly.Location, "--prefs", PlayerPrefs.FilePath }) start.ArgumentList.Add(arg);
		using var host = Process.Start(start);
		// Standard output is drained in the background while the test writes and waits, so a full
		// pipe cannot stall the host.
		var output = host.StandardOutput.ReadToEndAsync();
		// The frames let the host reach the main menu before Escape opens the confirmation, and
		// 179 558 answers Yes.
		host.StandardInput.Write("frames 80\nkey Escape\nclick 179 558\n"); // stdin stays open: only the kill ends it
		host.StandardInput.Flush();

		// Waits up to 60 seconds; a host still running then is killed, and the assert below fails.
		bool exited = host.WaitForExit(60000);
		if (!exited) host.Kill();

		Assert.True(exited);
		Assert.Contains("Scene: MainMenuScene", output.Result);
		Assert.Equal("", host.StandardError.ReadToEnd());
	}

	[Theory]
	[InlineData(425, 562, "OpenURL: https://play.google.com/store/apps/developer?id=Evtarel+Games")]
	[InlineData(425, 462, "Tapjoy: offer wall opened")]
	public void More_apps_opens_its_URL_and_get_coins_opens_the_offer_wall(int x, int y, string printed)
	{
		StartWith();
		Assert.Contains(printed, Run($"click {x} {y}"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Buy_full_version_asks_billing_and_only_a_paid_answer_makes_the_game_full(bool paid)
	{
		// The billing answer is set before the start, so the purchase below receives it.
		IABAndroid.AnswerPaidForTests(paid);
		StartWith();
		Run(BuyFull, "frames 1");
		Assert.Contains("\"Get the Full Version\"", Screen());

		Run(BuyFullYes, PopupClose, "frames 1");

		Assert.Contains("Billing: purchase asked for aotrc_fullgame", m_output);
		// A paid answer sets isFull, saves Full=1 and removes the buy button; an unpaid one
		// changes none of them.
		Assert.Equal(paid, GameCoreScript.GetInstance().isFull);
		Assert.Equal(paid, Run("prefs").Contains("Full=1"));
		Assert.Equal(!paid, Screen().Contains("btn_buy_full"));
		Assert.Equal(!paid, Run(ToShopAndBack).Contains("Ads: shown")); // no ads in the full version
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void The_offer_walls_featured_app_shows_on_the_main_menu_unless_the_game_is_full(bool full)
	{
		IABAndroid.AnswerPaidForTests(full);
		StartWith();
		Assert.Contains("Tapjoy: featured app shown", m_output);
		Run(BuyFull, BuyFullYes, PopupClose);

		// The first start shows the featured app either way; only the next visit tells the two
		// cases apart.
		Assert.Equal(!full, Run(ToShopAndBack).Contains("Tapjoy: featured app shown"));
	}

	[Fact]
	public void Bought_goods_come_back_from_the_server_after_a_restart_without_prefs()
	{
		IABAndroid.AnswerPaidForTests(true);
		StartWith();
		Run(BuyFull, BuyFullYes, PopupClose);
		Run("click 80 455", "click 408 80", "click 240 390", "click 385 370"); // shop: get coins, buy coins, 1000
		Assert.Contains("VirtualGoods: saved 8001 = 1500", m_output);
		// With the prefs file gone, only the server can bring the goods back.
		File.Delete(PlayerPrefs.FilePath);

		StartToMainMenu();

		Assert.Contains("VirtualGoods: loaded 2 goods", m_output);
		Run("frames 1");
		string prefs = Run("prefs");
		Assert.Contains("Full=1", prefs);
		Assert.Contains("TotalCoins=1500", prefs);
		Assert.DoesNotContain("btn_buy_full", Screen());
	}

	/// <summary>
	/// Server coins replace the saved 500 only when online and higher; offline shows neither ads
	/// nor server coins, so 1500 on the server still leaves 500.
	/// </summary>
	[Theory]
	[InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, 1500, 1500, true)]
	[InlineData(NetworkReachability.ReachableViaCarrierDataNetwork, 1500, 1500, true)]
	[InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, 300, 500, true)]
	[InlineData(NetworkReachability.NotReachable, 1500, 500, false)]
	public void Connection_decides_the_ads_and_whether_the_server_coins_are_taken_when_higher(NetworkReachability net, int serverCoins, int coins, bool ads)
	{
		WebRequests.SaveVirtualGoods(8001, IDConstants.APP_ID, 8001, (uint)serverCoins);
		// Reset in finally, so a failing start cannot leave later tests offline.
		Application.internetReachability = net;
		try { StartWith("TotalCoins=500"); }
		finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }

		Assert.Equal(ads, m_output.Contains("Ads: shown"));
		Assert.Equal(coins, GameCoreScript.GetInstance().totalCoins);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void Music_and_click_sounds_follow_the_saved_setting_on_each_visit(int muted)
	{
		// A value of 1 means muted in both settings, as the asserts below show.
		StartWith("BGMOn=" + muted, "SoundOn=" + muted);
		Assert.Equal(muted == 0, m_output.Contains("Sound: Audio/BGM/Menu (loop)"));
		// The More apps button serves here only to make a click sound.
		Assert.Equal(muted == 0, Run("click 425 562").Contains("SFX_ButtonClick"));

		// Flips the music setting and saves it; the next visit must follow the new value, not the
		// one the test started with.
		OptionsSettings.GetInstance().muteBgm = muted == 0;
		OptionsSettings.GetInstance().SaveSettings();
		Run(ToShopAndBack);

		Assert.Equal(muted == 1, GameObject.Find("MusicHolder(Clone)").audio.isPlaying);
	}
}
