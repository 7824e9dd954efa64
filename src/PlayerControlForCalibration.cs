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
		Vector3 axis = PlayerControl.GetCalibrationAxis();
		_axis = new Quaternion(-axis.x, -axis.y, -axis.z, 0) * new Quaternion(0, 0, -1, 0);
	}

	void Update()
	{
		Vector3 accel = Input.acceleration;
		Quaternion q = new Quaternion(-accel.y, accel.x, accel.z, 0) * _axis;
		Vector3 tilt = new Vector3(-q.y, q.x, 0);
		if (PlayerControl.InTiltDeadZone(tilt, tiltDeadZone))
		{
			return;
		}
		float factor = Mathf.Lerp(slowTiltFactor, hyperTiltFactor, TiltSensitivitySetting.GetTiltSetting());
		Vector3 velocity = new Vector3(tilt.x * TiltSensitivitySetting.xAdjust, tilt.y * TiltSensitivitySetting.yAdjust, 0) * factor;
		if (velocity.magnitude > playerSpeed)
		{
			velocity = velocity.normalized * playerSpeed;
		}
		lastHeading = velocity.normalized;
		transform.position += velocity * Time.deltaTime;
	}
}
