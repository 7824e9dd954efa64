/*
 * Plays or stops one Fabric event on this object each time the monitored script's enabled flag
 * changes. It starts with a play in Awake.
 */
using UnityEngine;

/// <summary>
/// Switches audio events based on a script's enabled status
/// </summary>
public class MonitorActivityTrigger : MonoBehaviour 
{

	#region inspector vars

	public MonoBehaviour scriptToMonitor;
	public string audioEvent;

	#endregion

	#region members

	private bool _scriptStatus;
	private bool _playing;

	#endregion

	#region unity passthroughs

	void Awake()
	{
		_scriptStatus = scriptToMonitor.enabled;
		// The sound is posted as playing at start whatever the script's first state is. Each later
		// change flips it, so play and stop alternate.
		_playing = true;
		ToggleSound(_playing);
	}

	void Start () 
	{
	
	}
	
	void Update () 
	{
		if (scriptToMonitor.enabled != _scriptStatus)
		{
			_playing = !_playing;
			ToggleSound(_playing);

			_scriptStatus = scriptToMonitor.enabled;
		}
	}

	void ToggleSound(bool on)
	{
		if (on)
		{
			StartSound();
		}
		else
		{
			StopSound();
		}
	}

	void StartSound()
	{
		Fabric.EventManager.Instance.PostEvent(audioEvent, Fabric.EventAction.PlaySound,gameObject);
	}

	void StopSound()
	{
		Fabric.EventManager.Instance.PostEvent(audioEvent, Fabric.EventAction.StopSound, gameObject);
	}

	#endregion
}
