using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Pick Ups/Nuke PickUp")]
public class NukePickUp : PickUp {
	
	public GameObject nukeExplosionPrefab;
	
	// Use this for initialization
	public override void Start () {
		base.Start ();
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update ();
	}
	
	/// <summary>
	/// Spawns the explosion where the pick-up sat at contact, before the base class pops this
	/// object.
	/// </summary>
	public override void DoAction()
	{
		Instantiate(nukeExplosionPrefab, this.gameObject.transform.position, Quaternion.identity);
	}
}
