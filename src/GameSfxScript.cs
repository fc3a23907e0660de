/*
 * Plays one-shot gameplay sound effects on a single AudioSource that the component adds to itself.
 * Clips are copied from Constants in Start, and the source is created there too, so no Play method
 * may be called before Start has run. Each Play method checks the shared mute flag in
 * OptionsSettings first. PlaySfxCast maps a power type to one of the cast sounds.
 */
using UnityEngine;

public class GameSfxScript : MonoBehaviour {

	/// <summary>
	/// Shared settings singleton; read on every play call, so a mute change takes effect on the
	/// next call.
	/// </summary>
	private OptionsSettings m_settings;
	
	/// <summary>
	/// SFX audio clips
	/// </summary>
	
	private AudioClip m_gameSfxKitten;
	private AudioClip m_gameSfxPowerup;
	private AudioClip m_gameSfxSlingshotNormal;
	private AudioClip m_gameSfxSlingshotBurst;
	private AudioClip m_gameSfxSlap;
	private AudioClip m_gameSfxPunch;
	private AudioClip m_gameSfxStab;
	private AudioClip m_gameSfxnormaltHit;
	private AudioClip m_gameSfxfrostHit;
	private AudioClip m_gameSfxphoenixHit;
	private AudioClip m_gameSfxslimeHit;
	private AudioClip m_gameSfxburstCast;
	private AudioClip m_gameSfxpoisonCast;
	private AudioClip m_gameSfxscatterCast;
	private AudioClip m_gameSfxslimeCast;
	
	/// <summary>
	/// Created in Start, not Awake; until then it is null and every Play method would fail on it.
	/// </summary>
	private AudioSource m_audioSource;
	
	//
	// Unity Methods
	//
	
	void Awake()
	{
		m_settings = OptionsSettings.GetInstance();
	}

	// Use this for initialization
	void Start () 
	{
		// Clips are taken from Constants rather than loaded here, so this component holds
		// references only.
		m_gameSfxKitten = Constants.SFX_KITTEN;
		m_gameSfxPowerup = Constants.SFX_POWERUP_HIT;
		m_gameSfxSlingshotNormal = Constants.SFX_SLINGSHOT;
		m_gameSfxSlingshotBurst = Constants.SFX_SLINGSHOTBURST;
		m_gameSfxSlap = Constants.SFX_SLAP;
		m_gameSfxPunch = Constants.SFX_PUNCH;
		m_gameSfxStab = Constants.SFX_STAB;
		m_gameSfxnormaltHit = Constants.SFX_NORMAL_HIT;
		m_gameSfxfrostHit = Constants.SFX_FROST_HIT;
		m_gameSfxphoenixHit = Constants.SFX_FIRE_HIT;
		m_gameSfxslimeHit = Constants.SFX_SLIME_HIT;
		m_gameSfxburstCast = Constants.SFX_BURST_CAST;
		m_gameSfxpoisonCast = Constants.SFX_POISON_CAST;
		m_gameSfxscatterCast = Constants.SFX_SCATTER_CAST;
		m_gameSfxslimeCast = Constants.SFX_SLIME_CAST;
		
		// One source serves every effect, so all the Play methods below gate each other through
		// its isPlaying state.
		m_audioSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
	}
	
	//
	// Methods
	//

	public void PlaySfxCast( int p_powerType )
	{
		// Only four power types have a cast sound; any other value plays nothing.
		switch( p_powerType )
		{
		case Constants.SCATTER_TYPE:
			PlaySfxScatterCast();
			break;
		case Constants.BURST_TYPE:
			PlaySfxBurstCast();
			break;
		case Constants.POISON_TYPE:
			PlaySfxPoisonCast();
			break;
		case Constants.SLIMY_TYPE:
			PlaySfxSlimeCast();
			break;
		}
	}
	
	public void PlaySfxKitten()
	{
		// Every Play method uses this same gate: a request made while the source reports it is
		// playing is dropped, not queued, so rapid hits may be silent.
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxKitten);
		}
	}
	
	public void PlaySfxPowerup()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxPowerup);
		}
	}

	public void PlaySfxSlingshotNormal()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxSlingshotNormal);
		}
	}
	
	public void PlaySfxSlingshotBurst()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxSlingshotBurst);
		}
	}
	
	public void PlaySfxSlap()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxSlap);
		}
	}

	public void PlaySfxPunch()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxPunch);
		}
	}
	
	public void PlaySfxStab()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxStab);
		}
	}
	
	public void PlaySfxNormalHit()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxnormaltHit);
		}
	}
	
	public void PlaySfxFrostHit()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxfrostHit);
		}
	}
	
	public void PlaySfxPhoenixHit()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxphoenixHit);
		}
	}
	
	public void PlaySfxSlimeHit()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxslimeHit);
		}
	}
	
	public void PlaySfxBurstCast()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxburstCast);
		}
	}
	
	public void PlaySfxPoisonCast()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxpoisonCast);
		}
	}
	
	public void PlaySfxScatterCast()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxscatterCast);
		}
	}
	
	public void PlaySfxSlimeCast()
	{
		if(!m_settings.muteSounds && !m_audioSource.isPlaying)
		{
			m_audioSource.PlayOneShot(m_gameSfxslimeCast);
		}
	}
}
