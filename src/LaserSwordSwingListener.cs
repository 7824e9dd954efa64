/*
 * Every 0.08 seconds, compares the player's z rotation with the previous sample and plays a turn
 * sound when the swing reverses direction.
 */
using UnityEngine;

public class LaserSwordSwingListener : MonoBehaviour {

	public GameObject player;
	private Quaternion _lastRotation;
	private Transform playerTrans;
	private float _rollingAngle;
	private float _lastDelta;
	private float deltaTrigger = 5;
	
	private void Start() 
	{		
		_rollingAngle = 0.0f;
		_lastDelta = 0.0f;
		playerTrans = player.transform;
		_lastRotation = playerTrans.localRotation;		
		InvokeRepeating("ListenForSwing", 0, 0.08f);
	}
	
	private void ListenForSwing()
	{
		Quaternion rotation = playerTrans.localRotation;
		float newZ = rotation.eulerAngles.z;
		float oldZ = _lastRotation.eulerAngles.z;
		float delta = Mathf.DeltaAngle(oldZ, newZ);
		float angle = Quaternion.Angle(rotation, _lastRotation);
		_rollingAngle += delta;

		// _lastDelta changes only when the sound plays, so it fires once per reversal of at least
		// 5 degrees; as Mathf.Sign(0) is 1, the first sound needs a negative turn.
		if(Mathf.Sign(_lastDelta) != Mathf.Sign(delta) && angle >= deltaTrigger)
		{
			_lastDelta = delta;
			Fabric.EventManager.Instance.PostEvent("weapon/dual_laser_turn", Fabric.EventAction.PlaySound, gameObject);
			_rollingAngle = 0.0f;
		}
			
		
		// Update the last rotation
		_lastRotation = rotation;
	}
	
	void Update () 
	{
	}
}
