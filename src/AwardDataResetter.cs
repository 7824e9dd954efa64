using UnityEngine;

/// <summary>
/// Clears every award as soon as this object starts, so placing it in a scene resets awards there.
/// </summary>
public class AwardDataResetter : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		AwardManager.instance.ResetAllAwards();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
