/*
 * Holds back the attached tk2dAnimatedSprite until delaySeconds have counted down on
 * TimeManager.deltaTime, then plays it once; Start arms the countdown before any Update runs.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Animation Helpers/2D Animated Sprite Delayer")]
[RequireComponent (typeof (tk2dAnimatedSprite))]
public class Animated2DSpriteDelayer : MonoBehaviour 
{
	void Start()
	{
		triggered 	= false;
		timeLeft 	= delaySeconds;
		sprite		= gameObject.GetComponent<tk2dAnimatedSprite>();
	}
	
	void Update()
	{
		if (triggered) 
			return;
		
		timeLeft-=TimeManager.deltaTime;
		
		// A delaySeconds of zero or less plays the sprite on the first Update.
		if (timeLeft<=0 && !triggered)
		{
			triggered = true;
			sprite.Play();
		}
	}
	
	public float delaySeconds;
	
	private float				timeLeft;
	private bool				triggered;
	private tk2dAnimatedSprite 	sprite;
}
