/*
 * Checks the options screen reached from the main menu, the tutorial pages, and the game over and
 * victory screens. Options tests start with fresh prefs, so the download popup shows first and
 * StartToOptions closes it. Result tests set the score and best combo statics and then load the
 * scene, as the end of a game does. Outcomes are read from m_output for printed sounds, URLs and
 * prefs, and from Screen() for drawn controls.
 */
using UnityEngine;
using Xunit;

/// <summary>The options screen (from the main menu), the tutorial pages, and the game over and victory screens.</summary>
public class ScreensTests : HostTest
{
	void StartToOptions()
	{
		StartToMainMenu();
		Run("click 287 552", "click 80 540", "frames 1"); // download popup "No", then Settings
	}

	/// <summary>Reaches a result screen as the end of a game does, with that game's score and best combo.</summary>
	void StartToResult(string scene, int score)
	{
		// The stats are set after the menu starts and before the result scene loads and reads
		// them.
		StartToMainMenu();
		PlayerStatsScript.SCORE = score;
		PlayerStatsScript.MAX_COMBO = 7;
		Engine.LoadScene(scene);
		Run("frames 1");
	}

	[Fact]
	public void Options_toggles_mute_music_and_sounds_save_them_and_stop_or_restart_the_music()
	{
		StartToOptions();

		// The music toggle: BGMOn becomes 1, meaning muted, and the menu music stops.
		Run("click 282 183", "frames 1", "prefs");
		Assert.Contains("Sound: Audio/BGM/Menu stopped", m_output);
		Assert.Contains("BGMOn=1", m_output);
		// Toggling music again restarts it and saves 0; 282 283 is the sound toggle.
		Run("click 282 183", "frames 1", "click 282 283", "prefs");
		Assert.Contains("Sound: Audio/BGM/Menu (loop)", m_output);
		Assert.Contains("BGMOn=0", m_output);
		Assert.Contains("SoundOn=1", m_output);
		Run("click 282 283");
		Assert.DoesNotContain("SFX_ButtonClick", m_output); // muted when clicked
	}

	[Fact]
	public void Options_popups_block_the_screen_feedback_sends_the_support_email_and_both_close()
	{
		StartToOptions();

		// Feedback opens its popup, and the second click sends the email.
		Run("click 243 689", "click 138 666");
		Assert.Contains("E-mail: to support@games.example, subject \"Slingshot Game Support\"", m_output);
		// While the popup is open, the other buttons draw as disabled.
		Assert.Contains("[Textures/Button/facebook2] (disabled)", Screen());
		Run("click 318 666", "frames 1");
		Assert.DoesNotContain("feedback_bg", Screen());

		// The tutorial viewer blocks the screen the same way, and 380 750 closes it.
		Run("click 75 685", "frames 1");
		Assert.Contains("[Textures/Button/feedback_setting] (disabled)", Screen());
		Run("click 380 750", "frames 1");
		string screen = Screen();
		Assert.DoesNotContain("bg_tutorial", screen);
		Assert.DoesNotContain("(disabled)", screen);
	}

	[Fact]
	public void Options_Facebook_button_opens_the_game_page()
	{
		StartToOptions();

		Run("click 380 690");

		Assert.Contains("OpenURL: http://www.facebook.com/pages/Attack-of-the-Roasted-Chickens/337660012973902", m_output);
	}

	/// <summary>
	/// params takes one command or two, so each row opens the tutorial its own way.
	/// </summary>
	[Theory]
	[InlineData("click 80 540", "click 75 685")] // the options screen's tutorial viewer
	[InlineData("click 80 375")]                 // the tutorial scene before a game
	public void Tutorial_pages_forward_and_back_with_its_arrows(params string[] open)
	{
		StartToMainMenu();
		// Closes the download popup first.
		Run("click 287 552");
		Run(open);
		Run("frames 1");
		Assert.Contains("[Textures/Background/bg_tutorial]", Screen());

		Run("click 430 370", "frames 1");
		string screen = Screen();
		Assert.Contains("[Textures/Background/bg_tutorial2]", screen);
		// The second page is the last, so it has no right arrow.
		Assert.DoesNotContain("arrow_right", screen);

		Run("click 40 390", "frames 1");
		Assert.Contains("[Textures/Background/bg_tutorial]", Screen());
	}

	[Fact]
	public void Options_show_the_saved_best_score_and_best_combo_under_their_labels()
	{
		PlayerPrefs.SetInt("Score", 1234);
		PlayerPrefs.SetInt("Combo", 56);
		PlayerPrefs.Save();
		StartToOptions();

		string screen = Screen();

		Assert.Contains("\"Best Score: 1234\"", screen);
		Assert.Contains("\"Best Combo: 56\"", screen);
	}

	[Theory]
	[InlineData("click 60 45")]
	[InlineData("key Escape")]
	public void Options_back_and_escape_save_the_settings_and_return_to_the_main_menu(string command)
	{
		StartToOptions();

		Run(command, "prefs");

		Assert.Contains("Scene: MainMenuScene", m_output);
		// Leaving saves the settings, so both show in the printed prefs with their unmuted value
		// 0.
		Assert.Contains("BGMOn=0", m_output);
		Assert.Contains("SoundOn=0", m_output);
	}

	[Theory]
	[InlineData("GameOverScene", "Gameover", "bg_gameover", "\"Combo :7\"", "\"Score :120\"")]
	[InlineData("VictoryScene", "Victory", "victory", "\"Combo:7\"", "\"Score:120\"")]
	public void Result_screens_play_their_music_show_ads_score_and_combo(string scene, string music, string background, string combo, string score)
	{
		StartToResult(scene, 120);

		Assert.Contains("Sound: Audio/BGM/" + music + " (loop)", m_output);
		Assert.Contains("Ads: shown", m_output);
		string screen = Screen();
		Assert.Contains("[Textures/Background/" + background + "]", screen);
		Assert.Contains(combo, screen);
		Assert.Contains(score, screen);
	}

	[Theory]
	[InlineData("GameOverScene", true, NetworkReachability.ReachableViaLocalAreaNetwork)]
	[InlineData("GameOverScene", false, NetworkReachability.NotReachable)]
	[InlineData("VictoryScene", true, NetworkReachability.ReachableViaCarrierDataNetwork)]
	[InlineData("VictoryScene", false, NetworkReachability.NotReachable)]
	public void Result_screens_show_no_ads_in_the_full_version_or_offline(string scene, bool full, NetworkReachability reachability)
	{
		StartToMainMenu();
		// Set after the menu starts and before the purchase asks billing.
		IABAndroid.AnswerPaidForTests(full);
		if (full) Run("click 287 552", "click 425 662", "click 233 561"); // the download popup's No, then buy the full version
		// The reachability holds only while the scene loads, which is when the ads are decided; it
		// is reset at once for later tests.
		Application.internetReachability = reachability;
		Engine.LoadScene(scene);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		Assert.DoesNotContain("Ads:", Run("frames 1"));
	}

	[Theory]
	[InlineData("GameOverScene")]
	[InlineData("VictoryScene")]
	public void Result_screens_Facebook_button_posts_the_score_and_best_combo(string scene)
	{
		StartToResult(scene, 120);

		Run("click 100 640");

		// The 120 and 7 come from StartToResult.
		Assert.Contains("Social: Facebook post \"I just scored 120 and max combo of 7 on Slingshot Game!\"", m_output);
	}

	[Fact]
	public void Result_screen_offers_no_share_while_the_score_is_0()
	{
		StartToResult("GameOverScene", 0);

		Run("click 100 640");

		// With a score of 0 the Facebook button is not drawn, so the click prints nothing.
		Assert.DoesNotContain("btn_fb", Screen());
		Assert.DoesNotContain("Social:", m_output);
	}

	[Theory]
	[InlineData("GameOverScene", 230, "MainMenuScene")]
	[InlineData("GameOverScene", 370, "GameScene")]
	[InlineData("VictoryScene", 230, "MainMenuScene")]
	[InlineData("VictoryScene", 370, "GameScene")]
	public void Result_screens_Menu_and_Play_again_load_their_scenes(string scene, int x, string loaded)
	{
		StartToResult(scene, 120);

		Run($"click {x} 640");

		Assert.Contains("Scene: " + loaded, m_output);
	}
}
