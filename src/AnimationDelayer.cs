/*
 * Counts delaySeconds down on TimeManager.deltaTime each frame, then plays the attached
 * Animation's default clip a single time; triggered stops both the countdown and further Play
 * calls.
 */
using UnityEngine;

[RequireComponent (typeof (Animation))]
[AddComponentMenu("SYVEVO/Tilt to Live 2/Animation Helpers/Animation Delayer")]
public class AnimationDelayer : MonoBehaviour 
{
	void Start()
	{
		timeLeft 	= delaySeconds;
		anim 		= gameObject.GetComponent<Animation>();	
		triggered 	= false;
	}
	
	void Update()
	{
		if (triggered) 
			return;
		
		timeLeft-=TimeManager.deltaTime;
		
		if (timeLeft<=0 && !triggered)
		{
			triggered = true;
			anim.Play();
		}
	}
	
	/// <summary>
	/// Read only in Start, so changing it afterwards does not alter the running countdown.
	/// </summary>
	public float delaySeconds;
	
	private float			timeLeft;
	private Animation		anim;
	private bool			triggered;
}
