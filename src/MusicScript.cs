/*
 * Plays menu, game-over and victory music on an AudioSource that the component adds to itself, and
 * keeps its object alive across scene loads. Each Play method sets the clip and starts playback
 * only when unmuted and idle.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour 
{
	private OptionsSettings m_settings;
	/// <summary>
	/// Audio sources.
	/// </summary>
	private AudioSource m_audioSource;

	
	/// <summary>
	/// Audio clips.
	/// </summary>
	private AudioClip m_bgmMenu;
	private AudioClip m_bgmGameover;
	private AudioClip m_bgmVictory;
	
	//
	// Unity MonoBehaviour Methods
	//
	void Awake()
	{
		// Keeps this object, and so its music, alive when a new scene loads.
		DontDestroyOnLoad( gameObject );
		InitBgAudioSource();
		m_settings = OptionsSettings.GetInstance();
		// These settings go through gameObject.audio, while the Play methods use m_audioSource,
		// the component added just above.
		gameObject.audio.enabled = true;
		gameObject.audio.loop = true;
		gameObject.audio.priority = 128;
		gameObject.audio.volume = 10f;
	}
	
	private void InitBgAudioSource()
	{
		m_bgmMenu = Constants.BGM_MENU;
		m_bgmGameover = Constants.BGM_GAMEOVER;
		m_bgmVictory = Constants.BGM_VICTORY;
		
		m_audioSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
	}

	//
	// Methods
	//

	public void PlayBGMMenu()
	{
		if( !m_settings.muteBgm )
		{
			// When muted, the clip is left unchanged and nothing starts.
			m_audioSource.clip = m_bgmMenu;
			if (!m_audioSource.isPlaying)
			{
				m_audioSource.Play();
			}
		}
	}
	
	public void PlayBGMGameover()
	{
		if( !m_settings.muteBgm )
		{
			m_audioSource.clip = m_bgmGameover;
			if (!m_audioSource.isPlaying)
			{
				m_audioSource.Play();
			}
		}
	}
	
	public void PlayBGMVictory()
	{
		if( !m_settings.muteBgm )
		{
			m_audioSource.clip = m_bgmVictory;
			if (!m_audioSource.isPlaying)
			{
				m_audioSource.Play();
			}
		}
	}
	
	/// <summary>
	/// Stops playback without checking the mute setting.
	/// </summary>
	public void MusicOff ()
	{
		if (m_audioSource.isPlaying)
		{
			m_audioSource.Stop ();
		}
	}
	
	public void MusicOn ()
	{
		if (!m_audioSource.isPlaying)
		{
			m_audioSource.Play ();
		}
	}
}
