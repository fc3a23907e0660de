/*
 * Plays in-game background music on one looping AudioSource, choosing the track from the game
 * core's wave type, chapter and wave count. Awake creates the source, reads the settings singleton
 * and sets loop, priority and volume. PlayBGMChapters is the entry point; the per-track methods
 * set the clip and start playback only when the source is idle, and all are skipped while music is
 * muted.
 */
using UnityEngine;

public class InGameBGMScript : MonoBehaviour 
{
	private GameCoreScript m_coreScript;
	private OptionsSettings m_settings;
	/// <summary>
	/// Audio sources.
	/// </summary>
	private AudioSource m_audioSource;

	/// <summary>
	/// Audio clips.
	/// </summary>
	private AudioClip m_bgmNormal;
	private AudioClip m_bgmRiver;
	private AudioClip m_bgmNightmare;
	private AudioClip m_bgmHell;

	private AudioClip m_bgmBonus;

	private AudioClip m_bgmBoss1;
	private AudioClip m_bgmBoss2;

	//
	// Unity MonoBehaviour Methods
	//
	void Awake()
	{
		// The game core must already exist here, since wave type, chapter and wave count are read
		// from it later.
		m_coreScript = GameCoreScript.GetInstance();
		// Must run before the four property sets below, because it is what creates m_audioSource.
		InitBgAudioSource();
		m_settings = OptionsSettings.GetInstance();
		m_audioSource.enabled = true;
		m_audioSource.loop = true;
		m_audioSource.priority = 128;
		m_audioSource.volume = 10f;
	}

	private void InitBgAudioSource()
	{
		m_bgmNormal = Constants.BGM_NORMAL;
		m_bgmRiver = Constants.BGM_RIVER;
		m_bgmNightmare = Constants.BGM_NIGHTMARE;
		m_bgmHell = Constants.BGM_HELL;
		m_bgmBonus = Constants.BGM_BONUS;
		m_bgmBoss1 = Constants.BGM_BOSS1;
		m_bgmBoss2 = Constants.BGM_BOSS2;
		
		m_audioSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
	}

	//
	// Methods
	//
	
	public void PauseBGM()
	{
		// Pauses only when unmuted and playing; otherwise the call does nothing.
		if( !m_settings.muteBgm && m_audioSource.isPlaying )
		{
			m_audioSource.Pause();
		}
	}
	
	public void ResumeBGM()
	{
		// Plays the current clip whenever unmuted, even if nothing was paused.
		if( !m_settings.muteBgm )
		{
			m_audioSource.Play();
		}
	}
	
	public void PlayBGMChapters()
	{
		// Only NORMAL and BONUS wave types pick music; any other type leaves the source as it is.
		if( m_coreScript.waveType == Constants.NORMAL )
		{
			switch(m_coreScript.chapter)
			{
			case Constants.CHAPTER1: 
				PlayBGMNormal(); 
				break;
			case Constants.CHAPTER2:
				PlayBGMRiver();
				break;
			case Constants.CHAPTER3:
				// Waves 0 to 8 play the chapter track; wave 9 and later switch to the boss track.
				// Chapters 1 and 2 have no boss track.
				if( m_coreScript.waveCount < 9 )
				{
					PlayBGMNightmare();
				}
				else
					PlayBGMBoss1();
				break;
			case Constants.CHAPTER4:
				if( m_coreScript.waveCount < 9 )
				{
					PlayBGMHell();
				}
				else
					PlayBGMBoss2();
				break;
			}
		}
		else if( m_coreScript.waveType == Constants.BONUS)
		{
			PlayBGMBonus();
		}
	}
	
	private void PlayBGMNormal()
	{
		if( !m_settings.muteBgm )
		{
			// The clip is assigned first; Play is then called only if the source is not already
			// playing. When muted, the clip is not changed either.
			m_audioSource.clip = m_bgmNormal;
			if (!m_audioSource.isPlaying)
			{
				m_audioSource.Play();
			}
		}
	}
	
	private void PlayBGMRiver()
	{
		if( !m_settings.muteBgm )
		{
			m_audioSource.clip = m_bgmRiver;
			if (!m_audioSource.isPlaying)
			{
				m_audioSource.Play();
			}
		}
	}
	
	private void PlayBGMNightmare()
	{
		if( !m_settings.muteBgm )
		{
			m_audioSource.clip = m_bgmNightmare;
			if (!m_audioSource.isPlaying)
			{
				m_audioSource.Play();
			}
		}
	}
	
	private void PlayBGMHell()
	{
		if( !m_settings.muteBgm )
		{
			m_audioSource.clip = m_bgmHell;
			if (!m_audioSource.isPlaying)
			{
				m_audioSource.Play();
			}
		}
	}
	
	public void PlayBGMBonus()
	{
		if( !m_settings.muteBgm )
		{
			m_audioSource.clip = m_bgmBonus;
			if (!m_audioSource.isPlaying)
			{
				m_audioSource.Play();
			}
		}
	}

	private void PlayBGMBoss1()
	{
		if( !m_settings.muteBgm )
		{
			m_audioSource.clip = m_bgmBoss1;
			if (!m_audioSource.isPlaying)
			{
				m_audioSource.Play();
			}
		}
	}

	private void PlayBGMBoss2()
	{
		if( !m_settings.muteBgm )
		{
			m_audioSource.clip = m_bgmBoss2;
			if (!m_audioSource.isPlaying)
			{
				m_audioSource.Play();
			}
		}
	}
	
	/// <summary>
	/// Stops playback regardless of the mute setting.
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
		// Plays whatever clip is currently assigned, without checking the mute setting.
		if (!m_audioSource.isPlaying)
		{
			m_audioSource.Play ();
		}
	}
}
