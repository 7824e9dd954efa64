/*
 * Drives the player's Velocity animator float from a physics spring point. The player's heading
 * pushes the point right, and its offset is measured against an anchor. A RemovedPlayer message
 * destroys both the point and this object.
 */
using UnityEngine;

public class PlayerSpringControl : MonoBehaviour
{
	public Rigidbody springPoint;
	public GameObject anchor;
	public PlayerControl player;
	public float threshold;
	public Animator playerAnim;
	public float maxDistance;
	public float backMaxDistance;
	public float forceMultiplier = 1f;

	void Start()
	{
		// Detaches the anchor and spring point so they no longer follow this object's transform.
		anchor.transform.parent = null;
		springPoint.gameObject.transform.parent = null;
	}

	void OnEnable() {
		Messenger.AddListener("RemovedPlayer", new Callback(PlayerDeleted));
	}

	void OnDisable() {
		Messenger.RemoveListener("RemovedPlayer", new Callback(PlayerDeleted));
	}
	
	void PlayerDeleted() {
		if(springPoint != null) {
			Destroy(springPoint.gameObject);
		}
		Destroy(gameObject);
	}

	void OnDrawGizmos() {
		Gizmos.color = Color.black;
		Gizmos.DrawLine(anchor.transform.position, anchor.transform.position + Vector3.right * maxDistance );
		Gizmos.DrawLine(anchor.transform.position, anchor.transform.position + Vector3.left * backMaxDistance );
	}

	void Update()
	{
		if(PauseManager.instance.isPaused)
		{
			return;
		}

		float dirX = player.lastHeading.magnitude;

		if(dirX > threshold)
		{
			springPoint.AddForce(Vector3.right * dirX * forceMultiplier);
		}

		Vector3 springDir = springPoint.gameObject.transform.position - anchor.transform.position;
		float dotResult = springDir.x;

		// An offset ahead of the anchor is scaled by maxDistance and one behind it by
		// backMaxDistance, then clamped to -1..1; for example, x = -2 with backMaxDistance 4 gives
		// -0.5.
		float velMag = Mathf.Clamp(dotResult / maxDistance, -1, 1);

		if(dotResult < 0) {
			velMag = Mathf.Clamp(dotResult / backMaxDistance, -1, 1);
		}

		playerAnim.SetFloat("Velocity", velMag);

	}

}
