/*
 * Picking up this item freezes the game for a moment, shakes the main camera and spawns two
 * charges at the pickup's position. One charge is unrotated; the other is turned 180 degrees about
 * z and mounted on the tail. Both share a hidden arbiter object that carries the sword arbiter,
 * swing listener and kill counter.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Pick Ups/Longshot PickUp")]
public class LongshotPickUp : PickUp
{	
	public GameObject longShotChargePrefab;
	
	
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
		FreezeFrameScript.FreezeGame(1.0f);
		Camera.main.GetComponent<CameraShakeEffects>().ShakeCamera(0.05f, 0.25f);

		Vector3[] chargePositions = new Vector3[] { new Vector3(0,0,0), new Vector3(0,0,180) };
		bool[] trailingBody = new bool[] { false, true };

		GameObject arbiterObject = new GameObject ();
		// The arbiter stays inactive while its components are added and configured. Its
		// components' Awake and OnEnable therefore run only at the final SetActive, after their
		// fields are set.
		arbiterObject.SetActive (false);
		
		LaserSwordArbiter arbiter = arbiterObject.AddComponent<LaserSwordArbiter> ();
		LaserSwordSwingListener swordListener = arbiterObject.AddComponent<LaserSwordSwingListener> ();
		swordListener.player = player.gameObject;

		// long shot kill counter
		KillCounter killCounter = arbiterObject.AddComponent<KillCounter>();
		killCounter.counterType = WeaponCounterType.Laser;
		
		// using prefabs, with chosen rotations, spawn each charge, setup the caller
		for (int i = 0; i < chargePositions.Length; i++) {
			GameObject chargeInstance =  Instantiate(longShotChargePrefab, gameObject.transform.position, Quaternion.identity) as GameObject;
			LongshotCharge chargeScript = chargeInstance.GetComponent<LongshotCharge>();
			chargeScript.offsetRotation = chargePositions[i];
			chargeScript.mountOnTail = trailingBody[i];
			chargeScript.killCounter = killCounter;
		
			// This is overwritten on every pass, so the arbiter keeps the chargeTime of the last
			// charge spawned.
			arbiter.timeLeft = chargeScript.chargeTime;
		}
		
		arbiterObject.SetActive (true);
	}

}
