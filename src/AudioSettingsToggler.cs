/*
 * While enabled, listens for the togglesfx and togglemusic messages. Each one flips the matching
 * on/off flag kept by AudioVolumeSetup, stores a volume of 1 or 0 to match, and reapplies every
 * volume through VolumeSetter.
 */
using UnityEngine;
using System.Collections.Generic;
using Fabric;

public class AudioSettingsToggler : MonoBehaviour
{
	public GameObject musicObject;
	public List<GameObject> sfxObjects;
	
	public static string MSG_TOGGLE_SFX = "togglesfx";
	public static string MSG_TOGGLE_MUSIC = "togglemusic";
	
	/// <summary>
	/// Applies the saved volumes at load; a switch turned off has already stored 0.
	/// </summary>
	void Awake()
	{
		VolumeSetter.Set();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnEnable()
	{
		// Listeners exist only between OnEnable and OnDisable, so a disabled toggler ignores
		// toggle messages.
		Messenger.AddListener(MSG_TOGGLE_SFX, ToggleSFX);
		Messenger.AddListener(MSG_TOGGLE_MUSIC, ToggleMusic);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener(MSG_TOGGLE_SFX, ToggleSFX);
		Messenger.RemoveListener(MSG_TOGGLE_MUSIC, ToggleMusic);
	}	
	
	void ToggleMusic()
	{
		// The flag is flipped first so CommitMusic reads the new state.
		AudioVolumeSetup.SetMusic(!AudioVolumeSetup.MusicOn());
		
		CommitMusic();
	}
	
	void ToggleSFX()
	{
		AudioVolumeSetup.SetSFX(!AudioVolumeSetup.SFXOn());
		
		CommitSFX();
	}
	
	void CommitMusic()
	{
		bool isOn = AudioVolumeSetup.MusicOn();
		
		if(isOn)
		{
			// Switching music on resets its stored volume to full (1), not to an earlier slider
			// value; CommitSFX does the same for SFX.
			AudioVolumeSetup.SetMusicVolume(1f);
			VolumeSetter.Set();
		}
		else
		{
			AudioVolumeSetup.SetMusicVolume(0f);
			VolumeSetter.Set();
		}
	}
	
	void CommitSFX()
	{
		bool isOn = AudioVolumeSetup.SFXOn();
		
		if(isOn)
		{
			AudioVolumeSetup.SetSFXVolume(1f);
			VolumeSetter.Set();
		}
		else
		{
			AudioVolumeSetup.SetSFXVolume(0f);
			VolumeSetter.Set();
		}
	}
}
