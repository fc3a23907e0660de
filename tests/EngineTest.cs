using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a clean engine and a fresh preferences file in a temporary folder.
/// </summary>
public abstract class EngineTest : IDisposable
{
	protected readonly string m_folder = Directory.CreateTempSubdirectory("game-test").FullName;

	protected EngineTest()
	{
		PlayerPrefs.FilePath = Path.Combine(m_folder, "prefs.txt");
		Engine.Reset();
		IABAndroid.AnswerPaidForTests(false);
		TapjoyAndroid.getTapPoints();
		TapjoyAndroid.spendTapPoints(TapjoyAndroidManager.s_totalTapPoints);
		TapjoyAndroidManager.s_isfeaturedAppDidLoad = false;
	}

	/// <summary>Reads the preferences file again, as a restarted program would.</summary>
	protected static void ReloadPrefs()
	{
		PlayerPrefs.FilePath = PlayerPrefs.FilePath;
	}

	public void Dispose()
	{
		Engine.Reset();
		Directory.Delete(m_folder, true);
	}
}

/// <summary>Base of the tests that play through the start program, as a player types into it.</summary>
public abstract class HostTest : EngineTest
{
	protected Host m_host;
	protected string m_output;

	/// <summary>Starts the program and waits out the splash screen.</summary>
	protected void StartToMainMenu()
	{
		m_host = new Host(480, 800, PlayerPrefs.FilePath);
		Run("frames 80");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	protected string Run(params string[] commands)
	{
		m_output = "";
		foreach (var command in commands) m_output += m_host.Run(command);
		return m_output;
	}

	protected string Screen() { return m_host.Run("screen"); }
}

/// <summary>Base of the tests that play GameScene through the start program.</summary>
public abstract class GameTest : HostTest
{
	/// <summary>A new player goes from the main menu through the tutorial to GameScene's setup screen.</summary>
	protected void StartNewGame()
	{
		UnityEngine.Random.seed = 7;
		GameCoreScript.GetInstance().gameControl = Constants.NEW_GAME;
		StartToMainMenu();
		Run("click 287 552", "click 80 375", "click 430 370", "click 380 650", "frames 5");
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	/// <summary>Confirm on the setup screen, then the 3-2-1 countdown.</summary>
	protected void ConfirmSetup() { Run("click 87 650", "frames 100"); }

	/// <summary>Grabs the sling, drags to aim at a world point (the drag mirrors the aim) and lets go.</summary>
	protected void ShootAt(Vector3 target)
	{
		float aim = target.x * 6 / (target.z + 16);
		Run("press 240 608", $"move {240 * (1 - aim / 3.4641f)} 500", "release", "frames 20");
	}

	/// <summary>The main menu commands that buy the full version with billing answering paid, then close its popup.</summary>
	protected static readonly string[] BuyFullVersion = { "click 425 662", "click 233 561", "click 339 313" };

	/// <summary>Saves a game at the chapter and wave, runs the given main menu commands, and continues it to GameScene's setup screen; returns what the continue printed.</summary>
	protected string ContinueSaved(int chapter, int wave, int life, int score, params string[] menu)
	{
		UnityEngine.Random.seed = 7;
		foreach (var (key, value) in new[] { ("Chapter", chapter), ("WaveCount", wave), ("CurrentLife", life), ("LastScore", score) })
			PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
		StartToMainMenu();
		Run("click 287 552"); // the download popup's No
		Run(menu);
		string log = Run("click 80 375", "click 240 475", "frames 5"); // Play, Continue
		Assert.Equal("GameScene", Application.loadedLevelName);
		return log;
	}

	/// <summary>The live chicken of the given kinds (classic when none is given) nearest the fence that a stone can reach (stones count as a miss past z 25).</summary>
	protected static GameObject Target(params string[] kinds)
	{
		GameObject best = null;
		foreach (var kind in kinds.Length > 0 ? kinds : new[] { "Classic" })
			for (int i = 0; i < 16; i++)
			{
				var chicken = GameObject.Find(kind + i);
				if (chicken != null && chicken.collider.enabled && chicken.transform.position.z < 24
					&& (best == null || chicken.transform.position.z < best.transform.position.z)) best = chicken;
			}
		return best;
	}

	/// <summary>Shoots the nearest chicken of the given kinds until the wave ends.</summary>
	protected void KillTheWave(params string[] kinds)
	{
		for (int i = 0; i < 500 && GameCoreScript.GetInstance().waveState != Constants.END_WAVE; i++)
		{
			var chicken = Target(kinds);
			if (chicken != null) ShootAt(chicken.transform.position);
			Run("frames 5");
		}
	}
}
