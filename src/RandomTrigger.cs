using UnityEngine;
using System;

/// <summary>
/// Random sound event trigger.
/// </summary>
public class RandomTrigger : MonoBehaviour
{
    #region Editor Var(s)
    /// <summary>
    /// The event name to play.
    /// </summary>
    public string eventName;

	public GameObject objectToSilenceOn;

	/// <summary>
	/// The maximum range in seconds for the random triggered sound events.
	/// </summary>
	public float randomGapSecondsMax = 6.0f;
	
	/// <summary>
	/// The minimum range of seconds for the random triggered sound events.
	/// </summary>
	public float randomGapSecondsMin = 3.0f;
		
	#endregion

	#region members
	
	/// <summary>
	/// The silence needed until the event playes.
	/// </summary>
	private float _silenceLeft;
	#endregion

	#region unity passthroughs 

    void Start()
    {
        // If min exceeds max, Range still returns a value between the two bounds.
        _silenceLeft = UnityEngine.Random.Range(randomGapSecondsMin, randomGapSecondsMax);
    }

    void Update()
    {
		// Update is never called on a disabled behaviour, so this return has no effect.
		if (!this.enabled) return;

		if (objectToSilenceOn != null && objectToSilenceOn.activeInHierarchy)
		{
			// Disabling takes effect from the next frame, so the countdown below can still fire
			// once this frame.
			this.enabled = false;
		}

        _silenceLeft -= TimeManager.deltaTime;

        if (_silenceLeft <= 0)
        {
            TriggerAudio();
            _silenceLeft = UnityEngine.Random.Range(randomGapSecondsMin, randomGapSecondsMax);
        }
    }

	#endregion

	#region service methods
	
	void TriggerAudio()
	{
		Fabric.EventManager.Instance.PostEvent(eventName, Fabric.EventAction.PlaySound, gameObject);
	}
	
	#endregion
}
