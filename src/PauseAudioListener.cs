using UnityEngine;

/// <summary>
/// Listens for a specific Fabric Audio event when the game is Paused.
/// </summary>
public class PauseAudioListener : MonoBehaviour
{

	#region inspector vars
	
	/// <summary>
	/// The editor set sound event on pause string.
	/// </summary>
	public string soundEventName;
	
	#endregion

	#region unity passthroughs

	void OnEnable()
	{
		// The paired add and remove calls keep handlers from piling up or firing on disabled
		// objects; the message names must match exactly on both sides.
		Messenger.AddListener("GamePaused", OnPause);
        Messenger.AddListener("GameUnpaused", Resume);
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener("GamePaused", OnPause);
        Messenger.RemoveListener("GameUnpaused", Resume);
	}

	/// <summary>
	/// Pauses assigned audio event on pause.
	/// </summary>
	void OnPause()
	{
		Fabric.EventManager.Instance.PostEvent(soundEventName, Fabric.EventAction.PauseEvent, gameObject);
	}

	/// <summary>
	/// Resumes assigned audio event on unpause.
	/// </summary>
	void Resume()
	{
		Fabric.EventManager.Instance.PostEvent(soundEventName, Fabric.EventAction.ResumeEvent, gameObject);
	}
	
	#endregion
}
