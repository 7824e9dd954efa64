using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Pick Ups/Mace PickUp")]
public class MacePickUp : PickUp			
{	
	public GameObject maceObjectPrefab;
	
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
		// The mace is spawned at the pickup's position with no rotation, and the pickup keeps no
		// reference to it.
		Instantiate(maceObjectPrefab, gameObject.transform.position, Quaternion.identity);
	}
}
