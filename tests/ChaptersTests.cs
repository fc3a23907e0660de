using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Chapters played through the start program: the tenth wave's end, night, bosses, victory, Continue.</summary>
public class ChaptersTests : GameTest
{
	static readonly string[] Kinds = { "Classic", "Flaming", "Coldcut", "Zappy", "Hard", "Zombie", "Mummy", "Boxer", "Mad", "Psycho", "Giant", "Fearless" };

	/// <summary>Saves a game at the chapter and wave, buys the full version on the main menu if asked, and continues it.</summary>
	string Continue(int chapter, int wave, bool full = false, int life = 100, int score = 0)
	{
		IABAndroid.AnswerPaidForTests(full);
		return ContinueSaved(chapter, wave, life, score, full ? BuyFullVersion : new string[0]);
	}

	readonly List<GameObject> m_enemies = new List<GameObject>();

	/// <summary>The live enemy nearest the fence that a stone can reach; names are looked up again only when no enemy seen before lives.</summary>
	GameObject Enemy()
	{
		if (!m_enemies.Exists(e => e.activeSelf && e.collider.enabled))
			foreach (var kind in Kinds)
				for (int n = 0; n < 16; n++)
					if (GameObject.Find(kind + n) is GameObject found && !m_enemies.Contains(found)) m_enemies.Add(found);
		return m_enemies.Where(e => e.activeSelf && e.collider.enabled && e.transform.position.z < 24).OrderBy(e => e.transform.position.z).FirstOrDefault();
	}

	/// <summary>
	/// Confirms the setup screen, then shoots the enemy nearest the fence, aimed ahead of its walk, as fast as the
	/// sling reloads, until the wave ends or the scene changes. Returns what was printed and the enemies shot.
	/// </summary>
	string ClearWave()
	{
		ConfirmSetup();
		string log = m_output;
		for (int i = 0; i < 500 && Application.loadedLevelName == "GameScene" && GameCoreScript.GetInstance().waveState == Constants.START_WAVE; i++)
		{
			var enemy = Enemy();
			if (enemy == null) { log += Run("frames 5"); continue; }
			var at = enemy.transform.position + enemy.rigidbody.velocity * (0.1f + (enemy.transform.position.z + 16) / 70);
			float aim = at.x * 6 / (at.z + 16); // as GameTest.ShootAt, but below the results' buttons, and the next press waits only the sling's 0.25 s
			log += enemy.name + "\n" + Run("press 240 608", $"move {240 * (1 - aim / 3.4641f)} 580", "release", "frames 7");
		}
		return log;
	}

	static Vector3? StagePosition(string stage)
	{
		var found = GameObject.Find(stage + "(Clone)");
		return found == null ? null : found.transform.position;
	}

	[Theory]
	[InlineData(0, false, "Highway", "Riverside", "I", "RiverBgm")]
	[InlineData(1, false, "Riverside", "Nightmare", "II", "NightmareBgm")]
	[InlineData(2, true, "Nightmare", "Hell", "III", "HellBgm")]
	public void The_tenth_waves_end_moves_to_the_next_chapters_stage(int chapter, bool full, string stage, string next, string ended, string music)
	{
		Continue(chapter, 9, full);
		Assert.Equal(Vector3.zero, StagePosition(stage));

		string log = ClearWave();

		Run("frames 1");
		Assert.Contains($"\"Chapter {ended}\"", Screen());
		Assert.Contains("\"Level: 10\"", Screen());
		Assert.Contains($"Sound: Audio/BGM/{music} (loop)", log);
		string prefs = Run("prefs");
		Assert.Contains($"Chapter={chapter + 1}", prefs);
		Assert.Contains("WaveCount=10", prefs);
		Run("click 325 474", "frames 5"); // next wave
		Assert.Equal((chapter + 1, 0), (GameCoreScript.GetInstance().chapter, GameCoreScript.GetInstance().waveCount));
		Assert.Equal(Vector3.zero, StagePosition(next));
		Assert.Null(StagePosition(stage));
	}

	[Theory]
	[InlineData(2, false, "Giant", "LastBattle")]
	[InlineData(3, true, "Fearless", "Quest")]
	public void The_last_chapters_tenth_wave_brings_its_boss_and_victory_which_resets_the_saved_level_and_Play_again_starts_a_new_game(int chapter, bool full, string boss, string music)
	{
		string log = Continue(chapter, 9, full, 100, 1000);
		log += ClearWave();

		Assert.Contains($"Sound: Audio/BGM/{music} (loop)", log);
		Assert.Contains(boss + "0\n", log);
		Assert.Contains($"Sound: Audio/BGM/{music} stopped\nScene: VictoryScene", log);
		Assert.Equal("VictoryScene", Application.loadedLevelName);
		Run("frames 1");
		Assert.Contains("\"Victory!\"", Screen());
		string prefs = Run("prefs");
		Assert.Contains("Chapter=0", prefs);
		Assert.Contains("WaveCount=0", prefs);
		Assert.Equal((0, 0), (GameCoreScript.GetInstance().chapter, GameCoreScript.GetInstance().waveCount));

		Run("click 370 640", "frames 5");
		Assert.Equal((full ? 200 : 100, 0), (PlayerStatsScript.LIFE, PlayerStatsScript.SCORE));
	}

	[Theory]
	[InlineData(0, 5, 5, "Highway", "Highway/hwNight")]
	[InlineData(1, 4, 4, "Riverside", null)]
	[InlineData(1, 5, 5, "Riverside", "Riverside/riverNight")]
	[InlineData(1, 7, 7, "Riverside", "Riverside/riverNight")]
	[InlineData(2, 5, 5, "Nightmare", "Nightmare/nmNight")]
	[InlineData(2, 10, 0, "Nightmare", null)] // saved as the second chapter ended
	[InlineData(3, 5, 5, "Hell", "Hell/hellNight")]
	public void Continue_resumes_the_saved_chapter_wave_life_and_score_on_its_stage_where_night_falls_at_wave_5(int chapter, int saved, int wave, string stage, string night)
	{
		Continue(chapter, saved, false, 75, 1234);

		Assert.Equal((chapter, wave), (GameCoreScript.GetInstance().chapter, GameCoreScript.GetInstance().waveCount));
		Assert.Equal((75, 1234), (PlayerStatsScript.LIFE, PlayerStatsScript.SCORE));
		Assert.Contains("\"Score 1234\"", Screen());
		Assert.Equal(Vector3.zero, StagePosition(stage));
		foreach (var other in new[] { "Highway", "Riverside", "Nightmare", "Hell" })
			if (other != stage) Assert.Null(StagePosition(other));
		var background = GameObject.Find(stage + "(Clone)").transform.Find("background").renderer.sharedMaterial;
		Assert.Equal(night == null ? null : "Materials/Environment/" + night, background?.name);
	}
}
