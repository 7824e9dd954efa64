/*
 * On pickup, clears any atomic shields. If a sticky shield is counted, it finds that shield by tag
 * and extends its time. Otherwise it spawns one at the player and gives it the player object.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Pick Ups/Sticky Shield PickUp")]
public class StickyShieldPickUp : PickUp {

	public GameObject stickyPrefab;
	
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
		if (AtomicShield.SHIELD_COUNT > 0)
		{
			AtomicShield.CleanUpAtomicShields();
		}
		
		if (StickyShield.SHIELD_COUNT > 0)
		{
			
			GameObject shield = GameObject.FindGameObjectWithTag("stickyshield");
			
			StickyShield stickyShield = shield.GetComponent<StickyShield>();
			
			stickyShield.ExtendTime();
		} else
		{
			GameObject shield = Instantiate(stickyPrefab, player.gameObject.transform.position, Quaternion.identity)
				as GameObject;
			
			shield.GetComponent<StickyShield>().player = player.gameObject;
		}
	}
}
