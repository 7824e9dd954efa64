/*
 * Spins this object each frame by per-axis speeds in degrees per second. The step is scaled by the
 * game's delta time or, when ignoreInGameTimeScale is set, by the real-time delta of an
 * IndependentTimeScale component, which is reused or added.
 */
using UnityEngine;

/// <summary>
/// Simple rotation helper for objects.  Attach this and set Z-Rotation speed.
/// </summary>
[AddComponentMenu("SYVEVO/Tilt to Live 2/Animation Helpers/Rotation Animation Helper")]
public class RotationAnimationHelper : MonoBehaviour 
{
	#region members

	public float xSpeed;
	public float ySpeed;
	public float zSpeed;
	public bool ignoreInGameTimeScale;

	private IndependentTimeScale _timeScaler;
	public bool randomizeDirection;
	#endregion

	#region unity passthroughs

	void Start () 
	{
		

		if(ignoreInGameTimeScale)
		{
			_timeScaler = gameObject.GetComponent<IndependentTimeScale>();
			if(_timeScaler == null)
			{
				_timeScaler = gameObject.AddComponent<IndependentTimeScale>();
			}
		}

		if(randomizeDirection)
		{
			// The int form of Range excludes the max, so val is 0 or 1, and all three speeds flip
			// together with even odds.
			int val = Random.Range(0, 2);
			if(val == 0)
			{
				xSpeed *= -1;
				ySpeed *= -1;
				zSpeed *= -1;
			}
		}
	}
	
	public void Update () 
	{
		Quaternion oldRotation = gameObject.transform.localRotation;
		float timeDelta = TimeManager.deltaTime;

		if(ignoreInGameTimeScale)
		{
			timeDelta = _timeScaler.realTimeDelta;
		}

		Quaternion delta = Quaternion.Euler(new Vector3(xSpeed, ySpeed, zSpeed) * timeDelta);  

		// Multiplying on the right applies the step about the object's own local axes, after its
		// current rotation.
		oldRotation *= delta;

		gameObject.transform.localRotation = oldRotation;
	}

	#endregion
}
