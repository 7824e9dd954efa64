using UnityEngine;

/**
* Cap Movement Friction - Apply friction to CapMovementMotor
*/
[RequireComponent(typeof(CapMovementMotor))]
public class CapMovementFriction : MonoBehaviour 
{
	public float friction = 0.99f;	// this is a factor applied each frame.
	
	CapMovementMotor _motor = null;
	
	private float origSpeed = 0;
	
	void Start() {
		_motor = GetComponent<CapMovementMotor>();
		origSpeed = _motor.speed;
	}
	
	/// <summary>
	/// The first OnEnable runs before Start, while _motor is still null. Later enables reset the
	/// decayed speed.
	/// </summary>
	void OnEnable() {
		if (_motor) {
			_motor.speed = origSpeed;
		}
	}
	
	void Update() {
		if (!TimeManager.isPaused) {
			// Decay is per frame, so it depends on frame rate. At 0.99, speed falls to about 0.37
			// of the original after 100 frames.
			_motor.speed *= friction;
		}
	}
}
