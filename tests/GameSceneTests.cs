/*
 * Plays GameScene through the start program's command host. Each test reaches the setup screen by
 * StartNewGame or ContinueSaved, then drives it with clicks, presses and frame counts through Run.
 * It checks the screen dump, the printed output, the preferences file and the static state of
 * PlayerStatsScript and GameCoreScript. The EngineTest base resets the engine and gives each test
 * a fresh preferences file, and test parallelization is disabled, so a test can set static
 * counters such as COMBO and LIFE directly.
 */
using UnityEngine;
using Xunit;

/// <summary>GameScene played through the start program: setup screen, waves, shooting, results, game over.</summary>
public class GameSceneTests : GameTest
{
	[Fact]
	public void Setup_screen_shows_the_enemy_cards_fills_a_bullet_slot_and_counts_down_to_play()
	{
		// Saved before the program starts, so the inventory's slime stone button checked below has
		// stones behind it.
		PlayerPrefs.SetInt("SlimyStone", 30);
		PlayerPrefs.Save();
		StartNewGame();
		Run("frames 1");
		Assert.Contains("Box (60,60,93,89) [Textures/Misc/enemy_classic_roasted]", Screen());

		Run("click 100 100", "frames 1");
		Assert.Contains("\"Classic Roasted Chicken\"", Screen());
		Run("click 388 142", "frames 1");
		Assert.DoesNotContain("Classic Roasted Chicken", Screen());

		Run("click 230 590", "frames 1");
		// Removing "\r" lets the trailing "\n" match on either line ending, so the entry must end
		// right after the texture name.
		Assert.Contains("Button (40,300,64,65) [Textures/Button/inventory_slime]\n", Screen().Replace("\r", ""));
		Run("click 72 332", "frames 2");
		Assert.Contains("Button (180,540,100,100) [Textures/Button/inventory_slime]", Screen());

		Run("click 87 650", "frames 1");
		Assert.Contains("[Textures/Misc/3]", Screen());
		// During the 3-2-1 countdown the game has not started; the 100 frames that follow carry it
		// past the countdown.
		Assert.Equal(Constants.STATE_NOTSTARTED, GameCoreScript.GetInstance().state);
		Run("frames 100");
		Assert.Equal(Constants.STATE_RUNNING, GameCoreScript.GetInstance().state);
	}

	[Fact]
	public void A_mummy_tile_opens_the_mummy_card_and_its_close_button_closes_it()
	{
		// Chapter 2, wave 2: the first card at (100,100) is then the mummy, as the title asserted
		// below shows.
		ContinueSaved(2, 2, 100, 0);

		Run("click 100 100", "frames 1");
		Assert.Contains("\"Mummy Roasted Chicken\"", Screen());
		Run("click 388 142", "frames 1");
		Assert.DoesNotContain("Mummy Roasted Chicken", Screen());
		Assert.Contains("Button (40,600,94,100) [Textures/Button/yes]\n", Screen().Replace("\r", ""));
	}

	[Fact]
	public void An_unopposed_chicken_attacks_the_fence_until_the_game_is_over()
	{
		StartNewGame();
		ConfirmSetup();
		// Read before the loop. The material is checked after the first slap.
		var fence = GameObject.Find("Fence").transform.Find("fence").renderer;
		while (PlayerStatsScript.LIFE == 100) Run("frames 10");

		// One slap takes 25 from the starting 100 and shows the first damaged fence material.
		Assert.Equal(75, PlayerStatsScript.LIFE);
		Assert.Contains("Sound: Audio/SFX/EnemyAttack/Slap", m_output);
		Assert.Equal(Constants.FENCE_MILD_DMG, GameCoreScript.GetInstance().fenceState);
		Assert.Equal("Materials/Fence/woodenfence_dmg1", fence.sharedMaterial.name);

		Run("frames 120");
		Assert.Contains("Scene: GameOverScene", m_output);
		Run("frames 1");
		// The score stays 0 because no chicken was shot.
		Assert.Contains("\"Score :0\"", Screen());
	}

	[Fact]
	public void Stones_hit_chickens_a_kill_scores_and_a_miss_ends_the_combo()
	{
		StartNewGame();
		ConfirmSetup();
		GameObject chicken;
		while ((chicken = Target()) == null) Run("frames 10");
		var enemy = chicken.GetComponent<EnemyScript>();

		ShootAt(chicken.transform.position);
		Assert.Contains("Sound: Audio/SFX/EnemyHit/normal_hit", m_output);
		// A classic chicken's 60 life minus one stone's 30. The second hit kills it and gives 50
		// score, 5 coins and a combo of 2.
		Assert.Equal(60 - 30, enemy.enemyLife);
		Assert.Equal(1, PlayerStatsScript.COMBO);

		Run("frames 10");
		ShootAt(chicken.transform.position);
		Assert.Equal(50, PlayerStatsScript.SCORE);
		Assert.Equal(5, PlayerStatsScript.TMPCOINS);
		Assert.Equal(2, PlayerStatsScript.COMBO);

		Run("frames 10");
		// aim = 20 * 6 / (20 + 16) ≈ 3.33, so the drag ends near x = 240 * (1 - 3.33 / 3.4641) ≈
		// 9. The stone flies far to the side, and that miss drops COMBO to 0.
		ShootAt(new Vector3(20, 0, 20));
		Run("frames 10");
		Assert.Equal(0, PlayerStatsScript.COMBO);
	}

	[Fact]
	public void A_kill_in_a_combo_of_100_to_149_adds_its_tiers_bonus_of_1500()
	{
		StartNewGame();
		ConfirmSetup();
		GameObject chicken;
		while ((chicken = Target()) == null) Run("frames 10");
		// The hit raises the combo to 100 and the kill to 101, so the kill falls in the 100 to 149
		// tier and adds 1500 to its 50.
		PlayerStatsScript.COMBO = 99;

		ShootAt(chicken.transform.position);
		Run("frames 10");
		ShootAt(chicken.transform.position);

		Assert.Equal(101, PlayerStatsScript.COMBO);
		Assert.Equal(50 + 1500, PlayerStatsScript.SCORE);
	}

	[Fact]
	public void Killing_the_whole_wave_shows_the_results_saves_the_progress_and_Next_starts_the_next_wave_whose_results_count_only_its_coins()
	{
		StartNewGame();
		ConfirmSetup();
		KillTheWave();
		Run("frames 1");
		string screen = Screen();
		Assert.Contains("\"Level: 1\"", screen);
		Assert.Contains("\"Score:  " + PlayerStatsScript.SCORE + "\"", screen);
		Assert.Contains("\"Combo:  " + PlayerStatsScript.COMBO + "\"", screen);
		Assert.Contains("\"Coins:  15\"", screen);
		string prefs = Run("prefs");
		Assert.Contains("WaveCount=1", prefs);
		// 515 is the 15 coins of this wave on top of the 500 a new player's total holds.
		Assert.Contains("TotalCoins=515", prefs);
		Assert.Contains("Score=" + PlayerStatsScript.SCORE, prefs);
		Assert.Contains("Combo=" + PlayerStatsScript.MAX_COMBO, prefs);
		Assert.Contains("CurrentLife=100", prefs);

		Run("click 325 474", "frames 5");
		Assert.Equal(Constants.START_WAVE, GameCoreScript.GetInstance().waveState);
		Assert.Equal(1, GameCoreScript.GetInstance().waveCount);
		KillTheWave();
		Run("frames 1");
		Assert.Contains("\"Coins:  70\"", Screen()); // the second wave's coins only
		// 515 + 70: the total keeps adding each wave's coins, while the results show only this
		// wave's coins.
		Assert.Contains("TotalCoins=585", Run("prefs"));
	}

	[Fact]
	public void Play_again_after_game_over_in_a_continued_game_starts_from_the_last_waves_saved_score_and_life()
	{
		ContinueSaved(0, 1, 75, 700);
		ConfirmSetup();
		KillTheWave();
		// Taken after the results have saved the wave, so Play again should restore this pair
		// rather than the 75 and 700 the game was continued with.
		var saved = (PlayerStatsScript.LIFE, PlayerStatsScript.SCORE);
		Run("click 325 474", "frames 5");
		// Forces game over during the next wave without waiting for chickens to break the fence.
		PlayerStatsScript.LIFE = 0;
		Run("frames 60");
		Assert.Equal("GameOverScene", Application.loadedLevelName);

		Run("click 370 640", "frames 5");
		Assert.Equal(saved, (PlayerStatsScript.LIFE, PlayerStatsScript.SCORE));
	}
}
