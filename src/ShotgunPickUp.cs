/*
 * On pickup, fires a fan of pooled magic-missile pellets from the player's position around the
 * player's last heading. The pellets are grouped under a new, inactive object that carries a
 * MagicMissileArbiter and a KillCounter shared by every pellet's DotKillData. That object is
 * activated only after every pellet has been added. The prefab name comes from missilePrefabNames
 * at the index set by SetColor.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Pick Ups/Shotgun PickUp")]
public class ShotgunPickUp : PickUp {
	
	public List<string> missilePrefabNames;
	
	public float angleSpread = 30f;
	public int numberOfPellets = 3;
	
	private PlayerControl playerController;
	
	private int selectedIndex;
	
	public override void Start () {
		base.Start();
		playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update ();
	}
	
	public override void DoAction()
	{
		//calc position to spawn MMs
		Vector3 shotgunPos = playerController.gameObject.transform.position;
		
		//calculate angular interval
		Vector3 originalHeading = playerController.lastHeading;
		
		// quaternion
		Quaternion angularRotation = Quaternion.AngleAxis(angleSpread / (numberOfPellets - 1), Vector3.forward);
		
		// The fan spans angleSpread and is centred on the heading. With 30 degrees and 3 pellets,
		// the step is 15, so the headings sit at -15, 0 and +15 degrees about the Z axis.
		Quaternion startRotation = Quaternion.AngleAxis(-angleSpread / 2, Vector3.forward);
		Vector3 firstHeading = originalHeading;
		firstHeading = startRotation * firstHeading;
		
		//create MM arbiter and counter
		GameObject mmCont = new GameObject();
		mmCont.SetActive(false);
		MagicMissileArbiter mmarb = mmCont.AddComponent<MagicMissileArbiter>();
		KillCounter kc = mmCont.AddComponent<KillCounter>();
		kc.counterType = WeaponCounterType.MagicMissile;
		mmCont.transform.position = shotgunPos;
		
		// The index is copied before the message is sent, so the pellets use this value even if a
		// listener calls SetColor.
		int myIndex = selectedIndex;
		
		//call magic missile color AI
		Messenger<int>.Invoke("magicMissileTriggered", selectedIndex);
		
		//create pellets
		for ( int i = 0 ; i < numberOfPellets ; i++ )
		{
			//initial placement
			GameObject pellet = ObjectPool.instance.GetObjectForType(missilePrefabNames[myIndex]);
			
			pellet.transform.position = shotgunPos;
			
			//setup
			ShotgunPellet sp = pellet.GetComponent<ShotgunPellet>();
			sp.SafeStart();
			sp.Direction = firstHeading.normalized;
			
			// Atan2 gives radians measured from the X axis; SetOrientation receives degrees.
			float angle = Mathf.Atan2(firstHeading.y, firstHeading.x);
			
			sp.SetOrientation( angle * Mathf.Rad2Deg );
			
			firstHeading = angularRotation * firstHeading;
			
			//add to the manager
			mmarb.AddMissile(sp);
			
			//set kill counter
			DotKillData[] killDatas = pellet.GetComponentsInChildren<DotKillData>();
			
			foreach( DotKillData kd in killDatas )
			{
				kd.killCounter = kc;
			}
		}
		
		//send the mm to live
		mmCont.SetActive(true);
		
		Fabric.EventManager.Instance.PostEvent("weapon/magic_missile_explodes", Fabric.EventAction.PlaySound, mmCont);
	}
		
	/// <summary>
	/// Maps a colour to its position in missilePrefabNames; any colour not listed uses 0.
	/// </summary>
	public void SetColor( MagicColor color )
	{
		switch( color )
		{
		case MagicColor.Blue:
			selectedIndex = 0;
			break;
		case MagicColor.Green:
			selectedIndex = 1;
			break;
		case MagicColor.Purple:
			selectedIndex = 2;
			break;
		case MagicColor.Yellow:
			selectedIndex = 3;
			break;
		default:
			selectedIndex = 0;
			break;
		}
	}
}
