/*
 * Rotates the reticle about Z toward a direction taken from device tilt, relative to a calibration
 * axis read at Start, or toward the mouse in the Windows editor. The heading is stored in angle,
 * in degrees.
 */
using UnityEngine;

public class ReticleTiltControl : MonoBehaviour
{
	public float reticleSpeed = 20.0f;
	[HideInInspector]
	public float angle;

	Vector3 _planeAxisX;
	Vector3 _planeAxisY;
	Quaternion _axis;

	void Start()
	{
		Vector3 accel = PlayerControl.GetCalibrationAxis();
		// Builds pure quaternions from the negated calibration vector and from -Z; their product
		// is the axis that each tilt reading is multiplied by.
		Quaternion fix = new Quaternion(-accel.x, -accel.y, -accel.z, 0);
		
		Quaternion frontDir = new Quaternion(0,0,-1, 0);
		
		Quaternion axis = fix * frontDir;
		_axis = axis;
		
		Vector3 x =  new Vector3(1.0f, 0.0f, 0.0f);
		Vector3 y =  new Vector3(0.0f, 1.0f, 0.0f);
	
		_planeAxisX = x;
		_planeAxisY = y;
	}

	void Update()
	{
		UpdateMovement();
	}

	void UpdateMovement()
	{
		Vector3 accel = Input.acceleration;
		// Swaps the x and y readings, negating the new x, before the calibration axis is applied.
		accel.x = -Input.acceleration.y; 
		accel.y = Input.acceleration.x;
		
		Quaternion accelQ = new Quaternion(accel.x, accel.y, accel.z, 0);
		accelQ = accelQ * _axis;
		Vector3 movement = new Vector3(accelQ.x, accelQ.y, accelQ.z);
		
		Vector3 normal = new Vector3(0, 0, -1);
		// Removes the component along -Z, keeping only the part in the XY plane.
		Vector3 proj = movement - normal * (Vector3.Dot(movement, normal));
		movement.x = Vector3.Dot(_planeAxisX, proj);
		movement.y = Vector3.Dot(_planeAxisY, proj);
		movement.z = 0;

		Vector3 o = new Vector3(0,0,0);
		o.x = -movement.y;
		o.y = movement.x;
		o.z = 0;

		movement = o * reticleSpeed * Time.deltaTime;

		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			Vector3 m = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			movement = m - gameObject.transform.position;
			movement.Normalize();

			movement *= reticleSpeed * Time.deltaTime;
		}
		
		angle = Mathf.Atan2(movement.y, movement.x) * Mathf.Rad2Deg;
		
		// Brings angle into 0..360; Atan2 gives at least -180, so one pass is enough, and -90
		// becomes 270.
		while(angle < 0) 
		{
			angle += 360; 
		}
		
		Quaternion ang = Quaternion.AngleAxis(angle, new Vector3(0,0,1));
		
		gameObject.transform.rotation = Quaternion.Slerp( gameObject.transform.rotation, ang, 0.3f);
	}

}
