/*
 * Each physics step turns the ship's last heading into three Animator parameters: TiltMagnitude is
 * the heading's length, BankingDirection is GameUtils.IsLeft2D's result for the point one heading
 * ahead, tested against the ship's local right axis, and BankForce is the dot product of the
 * normalized heading with that axis. The heading comes from the PlayerControl found in Start, or
 * from a PlayerControlForCalibration when there is none. Play is a coroutine that steps a legacy
 * Animation clip on real time, not on scaled time.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimControl : MonoBehaviour 
{ 
	public Animator animator;

	PlayerControl tiltController;
	PlayerControlForCalibration calibrationController;

	float accelAnimVal;
	bool lastHovering;
	Vector3 lastPosition;
	float velocity;
	float lastRotation;

	// Use this for initialization
	void Start () 
	{
		tiltController = GetComponent<PlayerControl>();
		
		// The calibration controller is looked up only when no PlayerControl exists, so
		// getLastHeading always prefers PlayerControl.
		if( tiltController == null ) 
		{
			calibrationController = GetComponent<PlayerControlForCalibration>();
		}
	}
	
	void FixedUpdate () 
	{
		if(!ShouldUpdate())
		return;
		
		Vector3 shipPosition = gameObject.transform.position;
		
		float tiltMagnitude = getLastHeading().magnitude;
		velocity = ( lastPosition - shipPosition ).magnitude;
		
		Vector3 shipLastHeading = getLastHeading();
		Vector3 nextFrame = shipPosition + shipLastHeading;

		Vector3 relativeShipRight = (gameObject.transform.rotation * Vector3.right);
		int bankingDir = GameUtils.IsLeft2D(nextFrame, shipPosition, shipPosition + relativeShipRight);
		
		Debug.DrawRay(shipPosition, shipLastHeading.normalized * 6);
		Debug.DrawRay(shipPosition, relativeShipRight * 6);
		// Both vectors are normalized, so the result runs from -1 to 1: 0 when the heading is
		// perpendicular to the ship's right, 1 when it points along it.
		float bankForce = Vector3.Dot(shipLastHeading.normalized, relativeShipRight.normalized);

		lastPosition = shipPosition;
		
		animator.SetInteger("BankingDirection", bankingDir);
		animator.SetFloat("TiltMagnitude", tiltMagnitude);
		animator.SetFloat("BankForce", bankForce);
	}

	private bool ShouldUpdate() 
	{ 
		// Only the PlayerControl setup obeys the pause; with the calibration controller the
		// parameters keep changing while paused.
		if( tiltController != null && TimeManager.isPaused ) 
		{ 
			return false;
		}
		
		return true; 
	} 

	Vector3 getLastHeading()
	{ 
		if( tiltController != null ) 
		{ 
			return tiltController.lastHeading;
		}
		else if( calibrationController != null ) 
		{ 
			return calibrationController.lastHeading;
		}
		
		// With neither controller the heading is a unit vector, so TiltMagnitude comes out as 1.
		return Vector3.right;
	}
	
	IEnumerator Play( Animation animation, string clipName, bool useTimeScale, System.Action onComplete )
	{			
		if(!useTimeScale)
		{ 
			AnimationState _currState = animation[clipName];
		
			bool isPlaying = true;
			float _startTime = 0;
			float _progressTime = 0;
			float _timeAtLastFrame = 0;
			float _timeAtCurrentFrame = 0;
			float deltaTime = 0;
		
			animation.Play(clipName);
			_timeAtLastFrame = Time.realtimeSinceStartup;
			
			while(isPlaying)
			{ 
				_timeAtCurrentFrame = Time.realtimeSinceStartup;
				deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
				_timeAtLastFrame = _timeAtCurrentFrame;
				
				_progressTime += deltaTime;
				// Progress adds real elapsed seconds; for example, 0.5 s into a 2 s clip gives a
				// normalizedTime of 0.25, and Sample applies that pose at once.
				_currState.normalizedTime = _progressTime / _currState.length;
				animation.Sample();
				if (_progressTime >= _currState.length)
				{
					if(_currState.wrapMode != WrapMode.Loop )
					{
						isPlaying = false;
					}
					else
					{ 
						_progressTime = 0.0f;
					}
				}
				
				yield return new WaitForEndOfFrame();

			}
			yield return null;
			
			if(onComplete != null )
			{ 
				onComplete();
			}
		}
		else
		{ 
			// When scaled time is used, the clip simply plays and onComplete is never called.
			animation.Play(clipName);
		}
	}
}
