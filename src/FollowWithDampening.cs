/*
 * Each frame, moves this object a fixed fraction of the way toward a target, which is either
 * assigned or found by the Player tag, and holds still while time is stopped.
 */
using UnityEngine;

public class FollowWithDampening : MonoBehaviour 
{
	public Transform target;

	[Tooltip("closer to 0 is a longer follower. closer to 1 is a faster follow")]
	[Range(0.0f, 1.0f)]
	public float dampening;

	public bool followPlayer;

	public bool startOnTarget;

	Transform _trans;

	void Start () 
	{
		if( followPlayer ) {
			target = GameObject.FindGameObjectWithTag( "Player" ).transform;
		}

		if( startOnTarget ) {
			this.gameObject.transform.position = target.position;
		}
		_trans = this.gameObject.transform;
	}

	void Update () 
	{
		if( TimeManager.timeScale <= 0f ) return;

		Vector3 current = _trans.position;
		Vector3 toFollow = target.position;

		// With dampening 0.5, a 10-unit gap shrinks to 5 and then 2.5; 0 never moves and 1 snaps
		// to the target.
		Vector3 moveTo = Vector3.Lerp(current, toFollow, dampening);

		_trans.position = moveTo;

	}
}
