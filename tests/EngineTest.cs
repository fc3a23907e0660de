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
