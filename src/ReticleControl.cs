/*
 * Moves the marking reticle each frame from device tilt, or toward the mouse in the Windows
 * editor.
 */
using UnityEngine;

public class ReticleControl : MonoBehaviour {

    public float reticleSpeed = 20.0f;
    public float zOffset; 

    Vector3 _planeAxisX;
    Vector3 _planeAxisY;
    Quaternion _axis;
	
	void Start ()
    {
        Vector3 axis = PlayerControl.GetCalibrationAxis();
        // Start builds a rotation from the calibration axis. It treats the negated axis as a pure
        // quaternion and multiplies it by one along negative z.
        Quaternion calibrationQuaternion = new Quaternion(-axis.x, -axis.y, -axis.z, 0);
        Quaternion rotationQuaternion = calibrationQuaternion * new Quaternion(0, 0, -1, 0);
        _axis = rotationQuaternion;

        Vector3 planeAxisX = new Vector3(1f, 0.0f, 0);
        Vector3 planeAxisY = new Vector3(0, 1f, 0);

        _planeAxisX = planeAxisX;
        _planeAxisY = planeAxisY;
	}
	
	// Update is called once per frame
	void Update ()
    {
        UpdateMovement();
	}

    void UpdateMovement()
    {
        // The accelerometer's x and y are swapped and the new x negated, which turns device axes
        // into screen axes.
        Vector3 accelerationRaw = Input.acceleration;
        accelerationRaw.x = -Input.acceleration.y;
        accelerationRaw.y = Input.acceleration.x;
        
        Quaternion accel = new Quaternion(accelerationRaw.x, accelerationRaw.y, accelerationRaw.z, 0);
        Quaternion accelRotation = accel * _axis;

        // The quaternion's vector part is projected onto the XY plane, which drops z. The plane
        // axes are unit x and unit y, so the dot products just pick out x and y.
        Vector3 v1 = new Vector3(accelRotation.x, accelRotation.y, accelRotation.z);
        Vector3 planeNormal = new Vector3(0, 0, -1);
        Vector3 projectedV = v1 - planeNormal * Vector3.Dot(v1, planeNormal);

        v1.x = Vector3.Dot(_planeAxisX, projectedV);
        v1.y = Vector3.Dot(_planeAxisY, projectedV);
        v1.z = 0;

        Vector3 dir = new Vector3(0, 0, 0);
        // The result is turned 90 degrees: (x,y) becomes (-y,x).
        dir.x = -v1.y;
        dir.y = v1.x;
        dir.z = 0;

        v1 = dir * reticleSpeed * Time.deltaTime;

        // this varies platform to platform
        // read this - http://forum.unity3d.com/threads/2-1-accelerometer-input-inconsistent-values-between-standalone-webplayer.111929/
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // In the Windows editor, the tilt result is replaced by a unit vector from the reticle
            // toward the mouse.
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            v1 = mousePos - gameObject.transform.position ;
            v1.Normalize();
            dir = v1;
            v1 *= reticleSpeed * Time.deltaTime;
        }
                 
        
        Vector3 position = gameObject.transform.position;
        // Only half the step is applied. For example, speed 20 and deltaTime 0.02 give a step of
        // 0.4, so the reticle moves 0.2 units.
        position += v1 * 0.5f;
        // z is pinned to zOffset every frame.
        position.z = zOffset;
        gameObject.transform.position = position;
    }
}
