/*
 * Base for collectibles that drift and are collected by touch. Each Update first moves the object
 * along the direction held by its CapMovementController, then tests it against the tagged player
 * in the XY plane. On a hit it broadcasts the pick-up type and the object, then runs the
 * subclass's DoAction. If destroyOnPlayerContact is set, it then destroys itself and lowers the
 * static count that PickUpManager uses to respawn.
 */
using UnityEngine;

public class PickUp : MonoBehaviour {
	
	/*
	 * Variables
	 */
	public WeaponCounterType pickUpType;
	
	public float speed = 1f;
	
	public int tier = 1;
	
	public bool destroyOnPlayerContact = true;
	
	protected PlayerControl player;
	
	private CapMovementController _capMovementController;
	private float _pushForce = 0;
	
	/*
	 * Properties
	 */ 
	public Vector3 Direction {
		get {
			return _capMovementController.direction;
		}
		set
		{
			_capMovementController.direction = value;
		}
	}
	
	/*
	 * 	Public Methods
	 */ 
	public virtual void Start () {
		_capMovementController = this.gameObject.GetComponent<CapMovementController>();
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
		
		//Broadcast that we're spawned
		Messenger<GameObject>.Invoke("pickUp_created", this.gameObject);
	}
	
	public virtual void Update () {
		
		DoMovementUpdate();
		DoCollisionUpdate();
		
	}
	
	private void DoCollisionUpdate()
	{
		// check for collision
		float pickUpRadius = this.gameObject.GetComponent<SphereCollider>().bounds.extents.x;
		float playerRadius = player.playerRadius;
		Vector3 pickupPosition = this.gameObject.transform.position;
		Vector3 playerPosition = player.gameObject.transform.position;
		
		playerPosition.z = 0;
		pickupPosition.z = 0;
		
		// The z fields are zeroed before this subtraction, so the test stays flat whatever the depths.
		Vector3 distance = playerPosition - pickupPosition;
		
		float distancesqr = distance.sqrMagnitude;
		float radii = playerRadius + pickUpRadius;
		
		// Squared lengths are compared, so no square root is taken, and a hit also needs a living
		// player.
		if (distancesqr <= (radii*radii) && player.IsAlive())
		{
			Messenger<WeaponCounterType>.Invoke("pickUpHit", this.pickUpType);
			Messenger<GameObject>.Invoke("pickUp_collected", this.gameObject);
			DoAction();
			
			if (destroyOnPlayerContact)
			{
				Pop();
			}
		}
	}
	
	public virtual void DoAction()
	{
		
	}
	
	public virtual void Pop()
	{
		Destroy(this.gameObject);
		PickUpManager.CURRENT_PICKUP_COUNT--;
	}
	
	/// <summary>
	/// Push replaces the heading and adds extra speed, which fades in DoMovementUpdate.
	/// </summary>
	public void Push(Vector3 pushDirection, float amount)
	{
		Direction = pushDirection;
		_pushForce = amount;
		
	}
	
	#region Helpers
	protected virtual void DoMovementUpdate()
	{
		Vector3 heading = Direction;
		Vector3 pickUpPosition = this.gameObject.transform.position;
		
		pickUpPosition += heading * (speed + _pushForce) * TimeManager.deltaTime;
		this.gameObject.transform.position = pickUpPosition;
		
		// The decay is per frame, not per second: a push of 10 drops to 9.7 after one frame and to
		// about 0.48 after 100.
		_pushForce *= 0.97f;
	}
	
	#endregion
}
