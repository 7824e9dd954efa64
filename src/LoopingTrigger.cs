using UnityEngine;

/// <summary>
/// Loops an event.
/// </summary>
public class LoopingTrigger : MonoBehaviour
{
	#region inspector vars
	
	/// <summary>
	/// Inital offset before looping.
	/// </summary>
	public float offset;

	/// <summary>
	/// Silence between audio loop events.
	/// </summary>
	public float silenceGap;

	/// <summary>
	/// String name of Fabric audio event.
	/// </summary>
	public string eventName;

	public bool ignoreTimeScale;
	
	#endregion
	
	#region members
	
	private float _offsetLeft;
	private float _silenceLeft;
	private float _realDelta, _lastRealTime;

	#endregion

	#region unity passthroughs
	
	void Start()
	{
		_silenceLeft = 0;
		_offsetLeft = offset;
		_lastRealTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update()
	{
		_realDelta = Time.realtimeSinceStartup - _lastRealTime;
		_lastRealTime = Time.realtimeSinceStartup;
		// The offset keeps decreasing until it reaches zero, after which it is held at 0 so that
		// it never grows negative.
		_offsetLeft -= getDelta();

		// Trigger offset before the loop
		if(_offsetLeft <= 0)
		{
			_offsetLeft = 0;
			// Silence starts at 0, so the event fires on the first frame after the offset and then
			// every silenceGap seconds.
			_silenceLeft -= getDelta();

			// Trigger audio between silence gap
			if(_silenceLeft <= 0)
			{
				TriggerAudio();
				_silenceLeft = silenceGap;
			}
		}
	}
	#endregion

	#region service methods

	void TriggerAudio()
	{
		Fabric.EventManager.Instance.PostEvent(eventName, Fabric.EventAction.PlaySound, gameObject);
	}

	float getDelta()
	{
		if (ignoreTimeScale)
		{
			// Real time, so pauses and slow motion do not hold the loop back.
			return _realDelta;
		}
		else
		{
			return TimeManager.deltaTime;
		}
	}

	#endregion
}
