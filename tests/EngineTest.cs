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
