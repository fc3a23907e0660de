/*
 * Holds the music and sound mute flags in a lazily created singleton and stores them in
 * PlayerPrefs as 1 for muted and 0 for unmuted.
 */
using UnityEngine;

public class OptionsSettings 
{
	private static OptionsSettings _instance;

	private bool m_muteBgm;
	private bool m_muteSounds;

	//
	//Singleton
	
	public static OptionsSettings GetInstance()
	{
		// Created on the first call; later calls return the same instance.
		_instance = _instance ?? new OptionsSettings();
		return _instance;
	}
	
	public void SaveSettings()
	{
		// Muted is written as 1, unmuted as 0.
		int intBGM = (m_muteBgm == true) ? 1 : 0;
		PlayerPrefs.SetInt("BGMOn", intBGM);
		
		int intSounds = (m_muteSounds == true) ? 1 : 0;
		PlayerPrefs.SetInt("SoundOn", intSounds);

		// Writes the values to storage now.
		PlayerPrefs.Save ();
	}
	
	public void LoadSettings()
	{
		// A missing key reads as 0, so settings that were never saved load as unmuted.
		muteBgm = (PlayerPrefs.GetInt("BGMOn", 0) == 1 );
		muteSounds = (PlayerPrefs.GetInt("SoundOn", 0) == 1 );
	}
	
	//
	// Properties
	//
	
	public bool muteBgm 
	{
		get { return m_muteBgm; }
		set { m_muteBgm = value; }
	}
	public bool muteSounds 
	{
		get { return m_muteSounds; }
		set { m_muteSounds = value; }
	}
}
