/*
 * Drives GameScene through the host with scripted clicks, frame waits and shots, then checks the
 * static player stats, the logged sounds and the drawn GUI text. Most tests follow the same path:
 * prepare a save or PlayerPrefs, open the setup screen, put a spell or stone into the first slot,
 * confirm, press Slot1 and shoot with ShootAt at targets found by Target. PlayerStatsScript
 * statics carry the state between steps, so tests that wait many frames first raise LIFE so the
 * waits cannot run it down. ShootUntil and ShootAgainFromThePool let the kitten and golden chicken
 * tests reach and re-hit pooled characters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>GameScene's spells, stones in stock, golden chicken, kitten and fence repair, played through the start program.</summary>
public class SpellsTests : GameTest
{
	const string Slot1 = "click 35 112"; // the first slot's spell icon and equip button, one over the other

	/// <summary>
	/// Counts the active objects named stone plus 0 to 25, since GameObject.Find only returns
	/// active objects; three scatter stones in flight give 3.
	/// </summary>
	static int Flying(string stone) { return Enumerable.Range(0, 26).Count(i => GameObject.Find(stone + i) != null); }

	[Theory]
	[InlineData(72, 244, 1, "phoenix_hit", "FireModel")]
	[InlineData(172, 244, 2, "frost_hit", "FrozenModel")]
	[InlineData(272, 244, 3, "normal_hit", "StarModel/Dummy002")]
	[InlineData(372, 244, 4, "normal_hit", null)]
	[InlineData(272, 412, 10, "normal_hit", null)]
	public void A_spell_equips_its_stone_for_the_spell_time_then_cools_down_before_it_can_be_pressed_again(int x, int y, int type, string hit, string effect)
	{
		// The paid answer is set before the save is continued, so the purchase run by
		// BuyFullVersion is answered as paid.
		if (type == 10) IABAndroid.AnswerPaidForTests(true);
		// Only the type 10 row continues with the full-version purchase; the other rows pass no
		// extra steps.
		ContinueSaved(0, 7, 100, 0, type == 10 ? BuyFullVersion : new string[0]);
		Run("click 230 590");
		Assert.Equal(type == 10, Screen().Contains("[Textures/Button/inventory_ultimate_stone]")); // only the full version offers it
		Run($"click {x} {y}");
		ConfirmSetup();

		Run(Slot1);
		// Pressing the slot makes its spell the sling's power type at once.
		Assert.Equal(type, PlayerStatsScript.POWER_TYPE);
		GameObject chicken;
		while ((chicken = Target()) == null) Run("frames 10");
		var enemy = chicken.GetComponent<EnemyScript>();
		ShootAt(chicken.transform.position);
		Assert.Contains("Sound: Audio/SFX/EnemyHit/" + hit, m_output);
		Assert.DoesNotContain("Exception:", m_output);
		// The chicken starts at 60 life and loses the damage listed for this power type.
		Assert.Equal(60 - Constants.POWER_DAMAGE[type], enemy.enemyLife);
		if (effect != null) Assert.True(chicken.transform.Find(effect).renderer.enabled && chicken.transform.Find(effect).gameObject.active, effect);

		PlayerStatsScript.LIFE = 100000;
		// 430 frames is past the spell time, so the power falls back to normal.
		Run("frames 430");
		Assert.Equal(Constants.NORMAL_TYPE, PlayerStatsScript.POWER_TYPE);
		// The slot is pressed during cooldown, so the type stays normal and the slot's icon rect
		// is no longer drawn.
		Run(Slot1, "frames 1");
		Assert.Equal(Constants.NORMAL_TYPE, PlayerStatsScript.POWER_TYPE);
		Assert.DoesNotContain("Texture (5.3,79.2,63.4,64.8) [Textures/Button/inventory_", Screen());

		// After 430 + 760 = 1190 frames from the first press the cooldown is over and the slot
		// equips again.
		Run("frames 760", Slot1);
		Assert.Equal(type, PlayerStatsScript.POWER_TYPE);
		Assert.Contains("Texture (5.3,79.2,63.4,64.8) [Textures/Button/inventory_", Screen());
	}

	[Fact]
	public void A_spell_pressed_again_long_after_its_cooldown_cools_down_again_after_use()
	{
		ContinueSaved(0, 1, 100, 0);
		Run("click 230 590", "click 72 244");
		ConfirmSetup();
		PlayerStatsScript.LIFE = 100000;
		// The second press comes 2100 frames after the first, long after the cooldown ended.
		Run(Slot1, "frames 1200", "frames 900", Slot1);
		Assert.Equal(Constants.FIRE_TYPE, PlayerStatsScript.POWER_TYPE);

		// The spell used again runs out within 460 frames, and the press that follows is refused,
		// so the cooldown starts over after every use.
		Run("frames 460", Slot1);
		Assert.Equal(Constants.NORMAL_TYPE, PlayerStatsScript.POWER_TYPE);
	}

	[Fact]
	public void The_ultimate_stone_stays_equipped_when_pressed_after_another_spell_has_run_out()
	{
		IABAndroid.AnswerPaidForTests(true);
		ContinueSaved(0, 7, 100, 0, BuyFullVersion);
		Run("click 230 590", "click 272 412", "click 370 590", "click 372 244"); // ultimate stone and mud
		ConfirmSetup();
		PlayerStatsScript.LIFE = 100000;
		// Uses the second slot's spell and waits until it has run out, to show that this does not
		// block the first slot.
		Run("click 35 192", "frames 460");
		Assert.Equal(Constants.NORMAL_TYPE, PlayerStatsScript.POWER_TYPE);

		Run(Slot1, "frames 30");
		Assert.Equal(Constants.ULTIMATE_TYPE, PlayerStatsScript.POWER_TYPE);
	}

	[Fact]
	public void A_chicken_model_without_the_star_and_slime_meshes_takes_a_lightning_hit_and_dies()
	{
		// The host is created first so that Constants' prefabs exist and can be renamed before the
		// game starts.
		new Host(480, 800, PlayerPrefs.FilePath); // the prefabs that Constants loads
		var model = Constants.CLASSIC_MODEL.transform;
		var meshes = new[] { model.Find("StarModel"), model.Find("ChickenModel/chickenholder/Bone011/Bone024/SlimeModel") };
		// Renaming makes the Find lookups miss both meshes, so the game is started with a model
		// that lacks them.
		foreach (var mesh in meshes) mesh.name = "None";
		try { ContinueSaved(0, 7, 100, 0); }
		finally { (meshes[0].name, meshes[1].name) = ("StarModel", "SlimeModel"); }
		Run("click 230 590", "click 272 244");
		ConfirmSetup();
		Run(Slot1);
		GameObject chicken;
		while ((chicken = Target()) == null) Run("frames 10");
		var enemy = chicken.GetComponent<EnemyScript>();

		ShootAt(chicken.transform.position);
		// The first lightning hit takes 50 of the chicken's 60 life; the second kills it and
		// scores 50.
		Assert.Equal(60 - 50, enemy.enemyLife);
		Run("frames 10");
		ShootAt(chicken.transform.position);
		Assert.Equal(50, PlayerStatsScript.SCORE);
		Assert.DoesNotContain("Exception:", m_output);
	}

	[Theory]
	[InlineData(72, 332, "SlimyStone", 5, "Slimy", 1)]
	[InlineData(172, 332, "PoisonStone", 6, "Poison", 1)]
	[InlineData(272, 332, "BurstShot", 7, "Burst", 1)]
	[InlineData(372, 332, "ScatterShot", 8, "Scatter", 3)]
	[InlineData(72, 412, "OdinStone", 9, "Odin", 1)]
	public void A_stone_in_stock_is_equipped_from_a_slot_each_shot_takes_one_and_at_zero_the_sling_takes_the_normal_stone(int x, int y, string stock, int type, string stone, int stones)
	{
		// Two stones in stock, so the loop below shoots two of them.
		PlayerPrefs.SetInt(stock, 2);
		PlayerPrefs.Save();
		StartNewGame();
		Run("click 230 590", $"click {x} {y}");
		ConfirmSetup();
		Run(Slot1);
		Assert.Equal(type, PlayerStatsScript.POWER_TYPE);

		// After each shot the slot label shows the stones left: 1 after the first, 0 after the
		// second.
		for (int left = 1; left >= 0; left--)
		{
			Run("press 240 608", "move 240 500", "release");
			Assert.Equal(stones, Flying(stone));
			// The burst sound is expected only for the burst stone.
			Assert.Equal(type == Constants.BURST_TYPE, m_output.Contains("Sound: Audio/SFX/Slingshot/slingshotBurst"));
			Run("frames 20");
			Assert.Contains($"Label (25,112,50,50) \"{left}\"", Screen());
		}
		Assert.Equal(Constants.NORMAL_TYPE, PlayerStatsScript.POWER_TYPE);
		Run("press 240 608", "move 240 500", "release");
		Assert.Equal(1, Flying("Normal"));
		Assert.Equal(0, Flying(stone));
	}

	/// <summary>Shoots the classic chickens until the named one walks in.</summary>
	GameObject ShootUntil(string name)
	{
		GameObject found;
		while ((found = GameObject.Find(name)) == null)
		{
			var chicken = Target();
			if (chicken != null) ShootAt(chicken.transform.position); else Run("frames 10");
		}
		return found;
	}

	/// <summary>Waits until the hit object is put away, then takes copies of its kind from the atlas to where it was hit, as the spawner does, putting the others back until it is out again, and shoots it there.</summary>
	void ShootAgainFromThePool(int kind, GameObject hit)
	{
		// The position is kept before waiting, because a character put back in the pool can be
		// moved when it is taken out again.
		var spot = hit.transform.position;
		Run("frames 10");
		var atlas = Camera.main.GetComponent<CharacterAtlasScript>();
		GameObject next;
		while ((next = atlas.GetCharacter(kind, spot, Quaternion.identity)) != hit) next.SetActiveRecursively(false);
		ShootAt(spot);
	}

	[Fact]
	public void A_kitten_hit_takes_200_points_and_ends_the_combo_and_a_golden_chicken_hit_scores_and_drops_a_power_up_also_when_reused()
	{
		StartNewGame();
		// The seed is set before ConfirmSetup so the waves that follow are drawn from it.
		UnityEngine.Random.seed = 1; // mini waves 2 and 3 then come in clear columns
		ConfirmSetup();
		var kitten = ShootUntil("Kitten0");
		ShootAt(Target().transform.position);
		Assert.Equal(3, PlayerStatsScript.COMBO);
		ShootAt(kitten.transform.position);
		Assert.Contains("Sound: Audio/SFX/Misc/kitten", m_output);
		// The score stood at 50 before the kitten hit, and the kitten takes 200 off it.
		Assert.Equal(50 - 200, PlayerStatsScript.SCORE);
		Assert.Equal(0, PlayerStatsScript.COMBO);
		ShootAgainFromThePool(Constants.KITTEN, kitten);
		// The reused kitten takes another 200: 50 - 400 = -350.
		Assert.Equal(50 - 400, PlayerStatsScript.SCORE);

		var golden = ShootUntil("Golden0");
		ShootAt(golden.transform.position);
		Assert.Contains("Sound: Audio/SFX/Misc/power_pick", m_output);
		// The golden hit adds 50 plus 100: -350 + 150 = -200.
		Assert.Equal(50 - 400 + 50 + 100, PlayerStatsScript.SCORE);
		Assert.True(GameCoreScript.GetInstance().isPowerUp);
		ShootAgainFromThePool(Constants.GOLDEN, golden);
		// The reused golden chicken adds 100 more, for a score of -100.
		Assert.Equal(50 - 400 + 50 + 100 + 100, PlayerStatsScript.SCORE);
		int type = PlayerStatsScript.POWER_TYPE, shots = PlayerStatsScript.TMP_POWERQTY;
		Assert.InRange(type, Constants.SLIMY_TYPE, Constants.ODIN_TYPE);
		// The array is indexed by power type; the first five entries are 0, and the stone types
		// map to their temporary shot counts.
		Assert.Equal(new[] { 0, 0, 0, 0, 0, Constants.TMP_SLIMY_QTY, Constants.TMP_POISON_QTY, Constants.TMP_BURST_QTY, Constants.TMP_SCATTER_QTY, Constants.TMP_ODIN_QTY }[type], shots);

		for (int shot = 0; shot < shots; shot++)
		{
			Assert.Equal(type, PlayerStatsScript.POWER_TYPE);
			// Shots aimed at a fixed point use up the power-up's shots one by one.
			ShootAt(new Vector3(20, 0, 20));
		}
		Assert.Equal(Constants.NORMAL_TYPE, PlayerStatsScript.POWER_TYPE);
		Assert.False(GameCoreScript.GetInstance().isPowerUp);
	}

	[Theory]
	[InlineData(0, 100, 100, 2)]
	[InlineData(0, 75, 100, 1)]
	[InlineData(0, 50, 75, 1)]
	[InlineData(2, 115, 140, 1)] // fence upgraded twice: full at 140
	public void The_repair_button_uses_a_tool_to_give_a_damaged_fence_25_life_back(int upgrades, int life, int repaired, int tools)
	{
		// Two repair tools; the rows' fence upgrade counts raise the full life, reaching 140 after
		// two upgrades.
		PlayerPrefs.SetInt("RepairTool", 2);
		PlayerPrefs.SetInt("FenceDurabilty", upgrades);
		PlayerPrefs.Save();
		StartNewGame();
		ConfirmSetup();
		Assert.Contains("Label (25,572,50,50) \"2\"", Screen());
		while (PlayerStatsScript.LIFE > life) Run("frames 5");

		// In the first row the fence is already full at 100, so the life stays 100 and both tools
		// remain; in the others life rises by 25, as 75 to 100 or 115 to 140.
		Run("click 35 572", "frames 1");
		Assert.Equal(repaired, PlayerStatsScript.LIFE);
		Assert.Contains($"Label (25,572,50,50) \"{tools}\"", Screen());
	}
}
