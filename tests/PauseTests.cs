/*
 * Plays GameScene past the setup and checks pausing from its three triggers, the pause menu's
 * return and settings, the results screen's shop and setup, and the bonus wave after wave 4. A
 * paused game shows as Time.timeScale 0 and silent music. Music and Core look up their objects on
 * every access, since scenes replace them. The bonus timer follows real time, so those tests
 * sleep, one of them for over half a minute.
 */
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The rest of play in GameScene: pausing, the pause menu and its options, the results screen's shop and setup, the bonus wave.</summary>
public class PauseTests : GameTest
{
	const string PauseMenu = "[Textures/Background/pop_up_pause]", Resume = "click 235 242", PauseButton = "click 440 47";
	static AudioSource Music { get { return GameObject.Find("InGameBGHolder(Clone)").audio; } }
	static GameCoreScript Core { get { return GameCoreScript.GetInstance(); } }

	void Play() { StartNewGame(); ConfirmSetup(); }

	[Theory]
	[InlineData(PauseButton)]
	[InlineData("key Escape")]
	[InlineData("focus")]
	public void The_pause_button_Escape_and_losing_focus_pause_the_game_and_Resume_plays_on(string trigger)
	{
		Play();
		Assert.True(Music.isPlaying);
		// Focus loss has no command, so it goes through the engine directly.
		if (trigger == "focus") Engine.Focus(false); else Run(trigger);
		Run("frames 1");
		Assert.Contains(PauseMenu, Screen());
		Assert.Equal(0, Time.timeScale);
		Assert.False(Music.isPlaying);

		Run(Resume, "frames 1");
		Assert.DoesNotContain(PauseMenu, Screen());
		Assert.Equal(1, Time.timeScale);
		Assert.True(Music.isPlaying);
	}

	[Fact]
	public void Pause_menu_Menu_asks_to_confirm_Cancel_plays_on_and_Yes_goes_to_the_main_menu()
	{
		Play();
		// The pause button, then the pause menu's Menu button.
		Run(PauseButton, "click 230 342", "frames 1");
		Assert.Contains("\"Return to the main menu?\"", Screen());
		// Cancel closes the question, and play goes on at full speed.
		Run("click 295 478", "frames 1");
		Assert.DoesNotContain("main menu?", Screen());
		Assert.Equal(Constants.STATE_RUNNING, Core.state);
		Assert.Equal(1, Time.timeScale);

		Run(PauseButton, "click 230 342", "click 187 478");
		Assert.Contains("Scene: MainMenuScene", m_output);
	}

	[Fact]
	public void Pause_menu_settings_open_the_options_in_game_whose_music_toggle_acts_on_the_game_music_and_Back_returns()
	{
		Play();
		Run(PauseButton, "click 230 426", "frames 1");
		Assert.Contains("[Textures/Background/bg_options]", Screen());
		Assert.True(Music.isPlaying);

		// The toggle acts on the in-game music, not the menu music.
		Run("click 282 263", "frames 1");
		Assert.Contains("Sound: Audio/BGM/Normal stopped", m_output);
		Assert.False(Music.isPlaying);
		Assert.Contains("BGMOn=1", Run("prefs")); // saved at once, not only by Back

		Run("click 63 45", "frames 1");
		Assert.Contains(PauseMenu, Screen());
		Run(Resume, "frames 5");
		Assert.False(Music.isPlaying);
		// Read back from disk, which proves the setting was saved.
		ReloadPrefs();
		Assert.Equal(1, PlayerPrefs.GetInt("BGMOn"));
	}

	[Fact]
	public void Results_shop_buys_in_game_Back_returns_to_the_results_setup_reopens_the_setup_and_Next_starts_the_wave()
	{
		Play();
		KillTheWave(Chickens);
		Run("click 165 474", "frames 1");
		Assert.Contains("[Textures/Background/shop_bg]", Screen());
		Run("click 81 267", "click 167 510", "frames 1");
		Assert.Contains("Label (260,40,150,75) \"215\"", Screen());

		// Back sets the countdown flag before any frame runs.
		Run("click 70 78");
		Assert.True(Camera.main.GetComponent<PopUpHudScript>().showCountdown);
		Run("frames 1");
		string screen = Screen();
		Assert.Contains("\"Level: 1\"", screen);
		Assert.Contains("Label (25,572,50,50) \"1\"", screen);

		// Reopens the setup screen with its enemy preview.
		Run("click 245 474", "frames 1");
		Assert.Contains("[Textures/Background/bg_enemyPreview]", Screen());
		Run("click 87 650", "click 325 474", "frames 5");
		Assert.Equal(Constants.START_WAVE, Core.waveState);
		Assert.Equal(1, Core.waveCount);
	}

	/// <summary>The kinds of chicken in the waves these tests play.</summary>
	static readonly string[] Chickens = { "Classic", "Coldcut" };

	/// <summary>Continues at wave 4 (with a fence that holds) and plays it to its end, where the bonus wave waits.</summary>
	void PlayWave4()
	{
		ContinueSaved(0, 4, 100000, 0);
		ConfirmSetup();
		KillTheWave(Chickens);
		Assert.Equal(Constants.BONUS, Core.waveType);
		Run("frames 1");
		Assert.Contains("\"Bonus Wave\"", Screen());
	}

	/// <summary>
	/// The timer is the control drawn at x 210 in the last frame; if none is drawn, Find returns
	/// null and .text throws.
	/// </summary>
	static string Timer() { return Engine.LastFrame.Find(c => c.rect.x == 210).text; }

	[Fact]
	public void Bonus_wave_chickens_die_at_one_hit_for_triple_points_and_keep_coming_its_30_seconds_pause_with_the_game_and_time_up_ends_it()
	{
		PlayWave4();
		Run("click 325 474", "frames 1");
		Assert.StartsWith("00:30.", Timer());
		// Combo is zeroed so the next hit's gain is the bare bonus score, 150.
		PlayerStatsScript.COMBO = 0;
		Run("frames 1");
		int score = PlayerStatsScript.SCORE;
		var chicken = Target(Chickens);
		ShootAt(chicken.transform.position);
		Assert.False(chicken.collider.enabled);
		Assert.Equal(score + 150, PlayerStatsScript.SCORE);

		// The chickens keep coming: twelve more targets are found and shot.
		for (int i = 0; i < 12; i++) ShootAt(Target(Chickens).transform.position);
		Assert.Equal(11, Core.totalEnemy);

		Run("key Escape");
		string paused = Timer();
		// Over a second of real time passes while paused, yet the timer text stays the same.
		Thread.Sleep(1100);
		Run("frames 1");
		Assert.Equal(paused, Timer());

		Run(Resume);
		// The full 30 seconds pass after resuming; two frames let the wave end.
		Thread.Sleep(30000);
		Run("frames 2");
		Assert.Equal(Constants.END_WAVE, Core.waveState);
		Assert.Equal(Constants.NORMAL, Core.waveType);
		Assert.Null(Target(Chickens));

		Run("click 325 474", "frames 5");
		Assert.Equal(5, Core.waveCount);
		Assert.Equal(9, Core.totalEnemy);
	}

	[Fact]
	public void A_fence_brought_to_0_in_the_bonus_wave_is_refilled_and_the_wave_ends()
	{
		PlayWave4();
		Run("click 325 474");
		// A low fence, so chickens bring it to 0; up to 2000 frames run until the wave ends.
		PlayerStatsScript.LIFE = 25;
		for (int i = 0; i < 2000 && Core.waveState != Constants.END_WAVE; i++) Run("frames 1");
		// The fence is back at 100, and the wave after it is a normal one.
		Assert.Equal(100, PlayerStatsScript.LIFE);
		Assert.Equal(Constants.NORMAL, Core.waveType);
	}
}
