/*
 * Moves this object onto a target's position when it is enabled, when Start runs with
 * startOnTarget set, or when SnapToTarget is called; it does not track the target every frame.
 */
using UnityEngine;

public class SnapFollowComponent : MonoBehaviour 
{
	[Tooltip("target to follow. leave blank if you wish to follow the player")]
	public Transform target;

	[Tooltip("check if you wish to snap to player")]
	public bool followPlayer = false;

	[Tooltip("when object is first spawned into scene it will snap on it's first frame of rendering to the target")]
	public bool startOnTarget = false;

	// Use this for initialization
	void Start () 
	{
		if(followPlayer && target == null)
		{
			target = GameObject.FindGameObjectWithTag("Player").transform;
		}
        
        if(startOnTarget)
        {
            gameObject.transform.position = target.position;
        }
	}

	void OnEnable()
	{
		SnapToTarget();
	}

	void Disable()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Resolves the player target here as well, because OnEnable runs before Start on the first
	/// enable.
	/// </summary>
	public void SnapToTarget()
	{
		if(followPlayer && target == null)
		{
			target = GameObject.FindGameObjectWithTag("Player").transform;
		}
		
		gameObject.transform.position = target.position;
	}
}
