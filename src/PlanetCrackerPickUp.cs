using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Pick Ups/Planet Cracker Pick Up")]
public class PlanetCrackerPickUp : PickUp {
	
	public GameObject planetCrackerManagerPrefab;
	
	// Use this for initialization
	public override void Start () {
		base.Start ();
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update ();
	}
	
	/// <summary>
	/// The effect spawns at the pick-up's position, not the player's.
	/// </summary>
	public override void DoAction()
	{
		Instantiate(planetCrackerManagerPrefab, this.gameObject.transform.position, Quaternion.identity);
	}
}
