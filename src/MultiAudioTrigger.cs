/*
 * Posts a PlaySound event on this object for each name in eventNames, in array order, when
 * PlayFabricMultiSound is called.
 */
using UnityEngine;

public class MultiAudioTrigger : MonoBehaviour 
{
	public string[] eventNames;

	#region unity passthroughs

	#endregion

	#region service methods

	public void PlayFabricMultiSound()
	{
		foreach (string eventName in eventNames)
		{
			Fabric.EventManager.Instance.PostEvent(eventName, Fabric.EventAction.PlaySound, gameObject);
		}
	}
	
	#endregion
}
