/*
 * Runs the crate's fuse: it counts down in TimeManager time and shows the whole seconds left on a
 * TextMesh. When the fuse reaches zero it asks the owning CrateBoss to explode, and touching a
 * killable player crashes the player.
 */
using UnityEngine;

public class CrateBossHelper : MonoBehaviour {

	public GameObject crateBossOwner;
	public GameObject crateTimer;
	
	public float fuseTimeTilExplode = 5f;
	private float fuseTimeLeft;
	
	private TextMesh textTimer;
	private int currentTimeDisplay;
	
	// Use this for initialization
	void Start () {
		fuseTimeLeft = fuseTimeTilExplode;
		currentTimeDisplay = (int)fuseTimeLeft;
		gameObject.rigidbody.AddTorque(Vector3.forward * Random.Range(-10,10), ForceMode.Force);
		
		textTimer = crateTimer.GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		fuseTimeLeft -= TimeManager.deltaTime;
		// The cast truncates, so 4.7 s shows 4. The text is not set in Start, so with a 5 s fuse
		// the first text written is 4, just after the countdown begins.
		int intTime = (int)fuseTimeLeft;
		if (intTime != currentTimeDisplay) {
			currentTimeDisplay = intTime;
			textTimer.text = currentTimeDisplay.ToString();
		}
		if (fuseTimeLeft <= 0) {
			CrateBoss cBoss = 	crateBossOwner.GetComponent<CrateBoss>();
			cBoss.FuseRanOut();
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag ("Player")) {
			PlayerControl plr = other.gameObject.GetComponent<PlayerControl>();
			if (plr.IsKillable()) {
				plr.CrashAndBurn();
			}
		} 
	}
}
