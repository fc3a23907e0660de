/*
 * Plays menu sound effects, a button click and a fence-repair hammer, on the object's audio
 * component and keeps its object alive across scene loads. Both effects check the mute flag in
 * OptionsSettings.
 */
using UnityEngine;

public class SoundsScript : MonoBehaviour 
{
	private AudioClip m_sfxButtonClick;		// ButtonClick sfx
	private AudioClip m_sfxFixFence;		// Hammer[Fix Fence] sfx
	private OptionsSettings m_settings;
	
	//
	// Unity Methods
	//
	
	void Awake()
	{
		InitButtonClickAudioSource();
		// Keeps this object when a new scene loads.
		DontDestroyOnLoad (transform.gameObject);
		gameObject.audio.enabled = true;
		gameObject.audio.loop = false;
		gameObject.audio.priority = 128;
		gameObject.audio.volume = 10f;
		m_settings = OptionsSettings.GetInstance();
	}
	
	private void InitButtonClickAudioSource()
	{
		// The click is loaded from Resources by path, while the hammer clip comes from Constants.
		m_sfxButtonClick = (AudioClip)Resources.Load("Audio/SFX/Misc/SFX_ButtonClick");
		m_sfxFixFence =  Constants.SFX_FIX_FENCE;
	}

	//
	// Methods
	//
	
	public void PlayButtonClick()
	{
		// There is no isPlaying gate here, so fast clicks can overlap.
		if(!m_settings.muteSounds)
		{
			gameObject.audio.PlayOneShot( m_sfxButtonClick );
		}
	}
	
	public void PlaySfxFixFence()
	{
		if(!m_settings.muteSounds)
		{
			gameObject.audio.PlayOneShot( m_sfxFixFence );
		}
	}
	
	public void SoundsOff ()
	{
		if (gameObject.audio.isPlaying)
		{
			gameObject.audio.Stop ();
		}
	}
	
	public void SoundsOn ()
	{
		if (!gameObject.audio.isPlaying)
		{
			gameObject.audio.Play ();
		}
	}
}
