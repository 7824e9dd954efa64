/*
 * Points a hinge joint's spring at the player's heading angle while the player moves at
 * cutOffSpeed or faster, and springs it back to 0 otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(HingeJoint))]
public class DotCostumePupilMotor : MonoBehaviour {
	
	HingeJoint joint;
	PlayerControl player;
	public float rotationOffset;
	
	public float cutOffSpeed = 12f;
	
	// Use this for initialization
	void Start () {
		joint	= GetComponent<HingeJoint>();
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
	}
	
	// Update is called once per frame
	void Update () {
		
		float mag = player.lastHeading.magnitude;
		
		// JointSpring is a struct, so the edited copy must be assigned back to joint.spring for
		// the change to take effect.
		JointSpring spring = joint.spring;
		
		if(mag >= cutOffSpeed)
		{
			// For example, a heading of (0,15) is above 12, so the target is 90 degrees plus
			// rotationOffset.
			spring.targetPosition = Mathf.Atan2(player.lastHeading.y, player.lastHeading.x) * Mathf.Rad2Deg + rotationOffset;
			joint.spring = spring;
		}
		else
		{
			spring.targetPosition = 0f;
			joint.spring = spring;
		}
	}
}
