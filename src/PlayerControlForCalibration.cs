using UnityEngine;

/// <summary>
/// The ship on the custom calibration screen: steered by tilt through the chosen holding position's
/// calibration axis, as the round's PlayerControl steers, so the player can try a calibration.
/// "recalibrate" reads the axis again.
/// </summary>
public class PlayerControlForCalibration : MonoBehaviour
{
	public float playerSpeed = 5.0f;
	public float tiltDeadZone = 0.05f;
	public float slowTiltFactor = 4.0f;
	public float hyperTiltFactor = 12.0f;

	[HideInInspector]
	public Vector3 lastHeading = Vector3.right;

	Quaternion _axis;

	void Awake()
	{
		Recalibrate();
	}

	void OnEnable()
	{
		Messenger.AddListener("recalibrate", Recalibrate);
	}

	void OnDisable()
	{
		Messenger.RemoveListener("recalibrate", Recalibrate);
	}

	void Recalibrate()
	{
		_axis = PlayerControl.CalibrationRotation();
	}

	void Update()
	{
		Vector3 velocity = PlayerControl.TiltVelocity(_axis, tiltDeadZone, slowTiltFactor, hyperTiltFactor);
		if (velocity == Vector3.zero)
		{
			return;
		}
		lastHeading = velocity;
		if (velocity.magnitude > playerSpeed)
		{
			velocity = velocity.normalized * playerSpeed;
		}
		transform.position += velocity * Time.deltaTime;
	}
}
