/*
 * Applies the stored SFX and music volumes to Fabric's volume events and to NGUI's sound volume,
 * on Start or whenever Set is called.
 */
using UnityEngine;

public class VolumeSetter : MonoBehaviour
{
	void Start ()
	{
		Set();
	}
	
	public static float MusicVolumeDampener = 1.0f;
	
	public static void Set()
	{
		GameObject fabricGameObject = Fabric.FabricManager.Instance.gameObject;
		float sfxVolume = AudioVolumeSetup.GetSFXVolume();
		float musicVolume = AudioVolumeSetup.GetMusicVolume();
		Fabric.EventManager.Instance.PostEvent("sfx_set_volume", Fabric.EventAction.SetVolume, sfxVolume, fabricGameObject); // sfx bus
		// Only music is scaled by MusicVolumeDampener: a stored 0.8 with a dampener of 0.5 posts
		// 0.4.
		Fabric.EventManager.Instance.PostEvent("music/set_volume", Fabric.EventAction.SetVolume, musicVolume * MusicVolumeDampener, fabricGameObject); // music bus
		NGUITools.soundVolume = sfxVolume;
	}

}
