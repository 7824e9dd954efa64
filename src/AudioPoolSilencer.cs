/*
 * Mutes the SFX audio pool and hides sfxChild when AboutToLoadLevel arrives. At Start, and after
 * loading a level listed in levelsToDisableOn, it does the same and then restores the saved volume
 * after a delay.
 */
using UnityEngine;
using Fabric;

public class AudioPoolSilencer : MonoBehaviour
{
	public GameObject sfxChild;
	
	public int[] levelsToDisableOn;
	
	void Awake()
	{
		Messenger.AddListener("AboutToLoadLevel", DisableSFX);
	}
	
	void Start()
	{
		DisableSFX();
		Invoke("TurnOnSFX", 0.05f);
	}
	
	void OnLevelWasLoaded(int level)
	{		
		bool foundMatch = false;
		
		foreach(int lev in levelsToDisableOn)
		{
			if(lev == level)
			{
				foundMatch = true;
				break;
			}
		}
	
		if(foundMatch)
		{
			DisableSFX();
			// Listed levels wait 1 s before restoring, against 0.05 s at Start.
			Invoke("TurnOnSFX", 1.0f);
		}
	}
	
	void DisableSFX()
	{			
		EventManager.Instance.PostEvent("volumeSFX_silencer", EventAction.SetVolume, 0f, gameObject); // silence sfx audiopool
		sfxChild.SetActive(false);
	}
	
	void TurnOnSFX()
	{
		float vol = AudioVolumeSetup.GetSFXVolume();
		EventManager.Instance.PostEvent("volumeSFX_silencer", EventAction.SetVolume, vol, gameObject); // restore sfx audiopool volume
		
		enabled = false;


		// Volume comes back even when SFX is switched off; only reactivating sfxChild depends on
		// the switch.
		if (!AudioVolumeSetup.SFXOn())
		{
		 return;
		}


		sfxChild.SetActive(true);
	}
}
