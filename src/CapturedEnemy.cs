using UnityEngine;

public class CapturedEnemy : EnemyBehavior
{
	// Use this for initialization
	public override void Start ()
	{
	}
	
	private void OnEnable()
	{
		// The captured enemy stops colliding once enabled.
		gameObject.GetComponent<SphereCollider>().enabled = false;
	    
		// Kinematic bodies ignore velocity, so only dynamic ones are zeroed.
		if (gameObject.rigidbody != null && !gameObject.rigidbody.isKinematic)
		{
			// zero out velocity so it won't go too fast so it'll display fling time
			gameObject.rigidbody.velocity = Vector3.zero;
			gameObject.rigidbody.angularVelocity = Vector3.zero;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
