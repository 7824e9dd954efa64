using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple data structure for RotationVariationPattern (one rotation chunk)
/// </summary>
[System.Serializable]
public class RotationDescription
{
	public float time;
	public float speed;
}

/// <summary>
/// Rotation variation pattern -- Lets you cycle through a list of rotation speeds for a RotationAnimationHelper object.
/// </summary>
[RequireComponent(typeof(RotationAnimationHelper))]
[AddComponentMenu("SYVEVO/Tilt to Live 2/Animation Helpers/Rotation Variation Pattern")]
public class RotationVariationPattern : MonoBehaviour 
{

	#region inspector

	public List<RotationDescription> pattern;

	public float transitionTimeBetweenSpeeds;

	public bool ignoreTimeScale;



	#endregion

	#region members

	private int currentIndex;

	private float timeLeft;

	private RotationAnimationHelper _helper;

	private float currentSpeed;

	private IndependentTimeScale _timeScaler;

	#endregion

	#region unity passthroughs

	void Start () 
	{
		_helper = gameObject.GetComponent<RotationAnimationHelper>();
		currentIndex = 0;

		// A null list becomes empty so Update can read Count; with an empty list nothing ever
		// changes zSpeed.
		if(pattern == null)
		{
			pattern = new List<RotationDescription>();
		}
		else if( pattern.Count > 0)
		{
			timeLeft = pattern[currentIndex].time;
			_helper.zSpeed = pattern[currentIndex].speed;
			currentSpeed = _helper.zSpeed;

		}

		if(ignoreTimeScale)
		{
			_timeScaler = gameObject.GetComponent<IndependentTimeScale>();
			if(_timeScaler == null)
			{
				_timeScaler = gameObject.AddComponent<IndependentTimeScale>();
			}
		}
	}

	void Update () 
	{
		if (pattern.Count > 0)
		{
			float delta = TimeManager.deltaTime;

			if(ignoreTimeScale)
			{
				delta = _timeScaler.realTimeDelta;
			}
			timeLeft -= delta;

			// Indices wrap, so a pattern of [A, B] plays A, B, A, B and so on.
			if (timeLeft <= 0)
			{
				currentIndex++;

				if (currentIndex >= pattern.Count)
				{
					currentIndex = 0;
				}

				RotationDescription rotd = pattern[currentIndex];
				timeLeft = rotd.time;

				// The tween eases zSpeed to the target; currentSpeed jumps there right away, so the
				// next tween starts from the final value rather than a mid-ease one. With no
				// transition time zSpeed jumps too.
				iTween.ValueTo(gameObject,iTween.Hash("from", currentSpeed, "to", rotd.speed, "time", transitionTimeBetweenSpeeds,
				                                      "onupdate", "UpdateSpeed", "onupdatetarget", gameObject, "ignoretimescale", ignoreTimeScale));

				if (transitionTimeBetweenSpeeds <= 0)
					_helper.zSpeed = rotd.speed;
				currentSpeed = rotd.speed;
			}
		}
	}

	void UpdateSpeed(float val)
	{
		_helper.zSpeed = val;
	}

	#endregion
}
