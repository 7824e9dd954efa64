/*
 * Saves the top-down position preference, then broadcasts a recalibrate message.
 */
using UnityEngine;

public class AssumePositionTopDownButton : MonoBehaviour
{
	void OnClick()
	{
		PlayerPrefs.SetString("positionPreference", "topdown");
		Messenger.Invoke("recalibrate");
	}
}
