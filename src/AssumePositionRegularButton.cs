/*
 * Saves the regular position preference, then broadcasts a recalibrate message.
 */
using UnityEngine;

public class AssumePositionRegularButton : MonoBehaviour
{
	void OnClick()
	{
		PlayerPrefs.SetString("positionPreference", "regular");
		Messenger.Invoke("recalibrate");
	}
}
