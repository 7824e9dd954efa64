/*
 * Plays the Fabric event named by eventName on this GameObject.
 */
using UnityEngine;
using Fabric;


public class BasicAudioTrigger : MonoBehaviour
{
	public string eventName;
	
	public void PlayFabricSound()
	{
		EventManager.Instance.PostEvent(eventName, EventAction.PlaySound, gameObject);
	}
}
