using UnityEngine;

/// <summary>
/// Mark(Quickdraw) pickup.
/// 
/// Creates a Mark N' Execute.
/// 
/// </summary>
[AddComponentMenu("SYVEVO/Tilt to Live 2/Pick Ups/Mark n Execute PickUp")]
public class MarkNExecutePickUp : PickUp			
{	
	public GameObject markNExecuteManagerPrefab;
	
	// Use this for initialization
	public override void Start ()
	{
		base.Start ();
	}
	
	// Update is called once per frame
	public override void Update ()
	{
		base.Update();
	}

	public override void DoAction()
	{	
		// The manager prefab is spawned at the pickup's position with no rotation. The returned
		// instance is not kept, so this pickup never touches it again.
		Instantiate(markNExecuteManagerPrefab, gameObject.transform.position, Quaternion.identity);
	}
}
