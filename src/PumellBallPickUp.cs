/*
 * On pickup, spawns a brimstone object at the pickup's position and gives its roller the player's
 * speed. It points the object's movement along the player's last heading, normalized, then posts a
 * sound event through Fabric's EventManager.
 */
using UnityEngine;
using Fabric;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Pick Ups/Brimstone PickUp")]
public class PumellBallPickUp : PickUp {

	public GameObject brimStonePrefab;
	
	// Use this for initialization
	public override void Start () {
		base.Start ();
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update ();
	}
	
	public override void DoAction()
	{
		Vector3 myPos = this.gameObject.transform.position;
		GameObject missile = Instantiate(brimStonePrefab, 
			myPos, 
			Quaternion.identity) as GameObject;
		
		BrimstoneRoller roller = missile.GetComponent<BrimstoneRoller>();
		roller.speed = player.playerSpeed;
		
		CapMovementController controller = missile.GetComponent<CapMovementController>();
		
		controller.direction = player.lastHeading.normalized;
		
		EventManager.Instance.PostEvent("weapon/brimstone_hit_player", EventAction.PlaySound, this.gameObject);
	}
}
