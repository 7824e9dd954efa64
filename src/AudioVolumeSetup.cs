/*
 * Keeps SFX and music volumes and their on/off switches in PlayerPrefs, with static getters and
 * setters that the other audio classes use. It also drives two UI sliders: Start loads the saved
 * volumes into them, and the change handlers send each new value to Fabric and save it.
 */
using UnityEngine;
using Fabric;

/// <summary>
/// Helper class to retrieve the values saved in PlayerPrefs
/// </summary>
public class AudioVolumeSetup : MonoBehaviour
{
	public UISlider sfxSlider;
	public UISlider musicSlider;
	
	/// <summary>
	/// Volume keys hold floats that default to 1.0; toggle keys hold ints, 1 for on and 0 for off,
	/// and a missing or nonzero value reads as on.
	/// </summary>
	private static string _sfxKey = "SFX_VOL";
	private static string _musicKey = "MUSIC_VOL";
	
	private static string _sfxToggleKey = "SFX_VOL_TOGGLE";
	private static string _musicToggleKey = "MUSIC_VOL_TOGGLE";
	
	void Start()
	{
		float sfxVol = GetSFXVolume();
		float musicVol = GetMusicVolume();
		
		sfxSlider.sliderValue = sfxVol;
		musicSlider.sliderValue = musicVol;
	}
	
	public void SFXVolumeChanged(float val)
	{
		EventManager.Instance.PostEvent("sfx_set_volume", EventAction.SetVolume, val, gameObject);
		EventManager.Instance.PostEvent("ui/slider", gameObject);
		
		// NGUI's own UI sound volume follows the SFX slider too.
		NGUITools.soundVolume = val;
		SetSFXVolume(val);
	}
	
	public void MusicVolumeChanged(float val)
	{
		// Fabric gets the value scaled by VolumeSetter.MusicVolumeDampener, but the unscaled
		// slider value is what gets saved.
		EventManager.Instance.PostEvent("music/set_volume", EventAction.SetVolume, val * VolumeSetter.MusicVolumeDampener, gameObject);
		EventManager.Instance.PostEvent("ui/slider", gameObject);
		
		SetMusicVolume(val);
	}
	
	public static float GetSFXVolume()
	{
		return PlayerPrefs.GetFloat(_sfxKey, 1.0f);
	}
	
	public static void SetSFXVolume(float val)
	{
		PlayerPrefs.SetFloat(_sfxKey, val);
	}
	
	public static float GetMusicVolume()
	{
		return PlayerPrefs.GetFloat(_musicKey, 1.0f);
	}
	
	public static void SetMusicVolume(float val)
	{
		PlayerPrefs.SetFloat(_musicKey, val);
	}
	
	public static bool SFXOn()
	{
		return PlayerPrefs.GetInt(_sfxToggleKey, 1) != 0;
	}
	
	public static bool MusicOn()
	{
		return PlayerPrefs.GetInt(_musicToggleKey, 1) != 0;
	}
	
	public static void SetSFX(bool on)
	{
		if(on)
		{
			PlayerPrefs.SetInt(_sfxToggleKey, 1);
		}
		else
		{
			PlayerPrefs.SetInt(_sfxToggleKey, 0);
		}
	}
	
	public static void SetMusic(bool on)
	{
		if(on)
		{
			PlayerPrefs.SetInt(_musicToggleKey, 1);
		}
		else
		{
			PlayerPrefs.SetInt(_musicToggleKey, 0);
		}
	}
}
