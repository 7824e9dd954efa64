using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Pick Ups/Slowmo Pickup")]
public class SlowMoPickUp : PickUp {
	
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
		Camera.main.GetComponent<SloMotionHandler>().StartSlowingDown();	
	}
}
