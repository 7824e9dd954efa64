/*
 * A rolling projectile moves each frame along controller.direction at its speed capped by
 * maxSpeed, and spins its child ball model to match. Trigger contacts with the player push it
 * directly away from the player at the player's speed. Contacts with another brimstone reflect its
 * direction. Both kinds of contact are ignored until timeTilCollisionActive counts down. Once
 * timeToLive runs out, a chain of iTween callbacks shrinks it, tapers its trail and eases maxSpeed
 * down. It then spawns the death prefab, sends "weaponFinished" and destroys itself.
 */
using UnityEngine;

[RequireComponent(typeof(CapMovementController))]
public class BrimstoneRoller : MonoBehaviour {
	
	CapMovementController controller;
	
	public float speed = 1.0f;
	public float maxSpeed = 6.0f;
	
	float rotCount = 0;
	
	public GameObject deathPrefab;
	
	public float timeToLive = 5.0f;
	
	bool hit = false;
	
	public ParticleSystem trail;
	
	PlayerControl playerController;
	
	public GameObject ball;
	
	bool dying = false;
	
	public float timeTilCollisionActive = 0.25f;
	
	// Use this for initialization
	void Start () {
		playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
		hit = false;
		controller = gameObject.GetComponent<CapMovementController>();
	}
	
	// Update is called once per frame
	void Update () {
		timeTilCollisionActive -= TimeManager.deltaTime;
		float currSpeed = GetSpeed();
		if( TimeManager.timeScale <= 0f )
		{
			currSpeed = 0f;
		}
		
		Vector3 axis = controller.direction;
		axis.z = 0f;
		Vector3 zAxis = new Vector3(0f, 0f, 1f);
		// Crossing travel with +z gives an axis in the plane, perpendicular to travel, so the ball
		// rolls forward. For example, direction (1,0,0) gives the axis (0,-1,0).
		Vector3 rotAxis = Vector3.Cross(axis, zAxis);
		// The angle is in degrees and is applied per frame without deltaTime. For example, a speed
		// of 6 with an x extent of 0.5 gives 12 degrees each frame.
		float angle = (currSpeed / gameObject.collider.bounds.extents.x);
		Quaternion q = Quaternion.AngleAxis(angle, rotAxis);
		Vector3 euler = q.eulerAngles;
		ball.transform.Rotate(euler, Space.World);
		
		DoMovementUpdate();
		
		TimeOut();
	}
	
	public void CleanUp()
	{
		Destroy(gameObject);
	}
	
	void TimeOut()
	{
		timeToLive -= TimeManager.deltaTime;
		// The dying flag makes the shrink sequence start only once, even though timeToLive keeps
		// falling below zero on later frames.
		if(timeToLive <= 0.0f && !dying)
		{
			dying = true;
			// Scaling waits 1 second and then runs for 1 second before OnFinishedShrinking is
			// called. The three trail tweens below have no delay, so they finish as the scaling
			// starts.
			iTween.ScaleTo(gameObject,iTween.Hash("scale", Vector3.one * 0.45f, "time", 1, "oncomplete", "OnFinishedShrinking",
						 "oncompletetarget", gameObject, "delay", 1, "easetype", 
						iTween.EaseType.linear));
			
			iTween.ValueTo(gameObject, iTween.Hash("from", trail.startSize, "to", trail.startSize * 0.45f, 
				"onupdate", "UpdateParticleSize", "onupdatetarget", gameObject, "time", 1));
			
			iTween.ValueTo(gameObject, iTween.Hash("from", trail.emissionRate, "to", trail.emissionRate / 0.45f, 
				"onupdate", "UpdateParticleRate", "onupdatetarget", gameObject, "time", 1));
			
			iTween.ValueTo(gameObject, iTween.Hash("from", trail.startLifetime, "to", trail.startLifetime * 0.45f, 
				"onupdate", "UpdateParticleLife", "onupdatetarget", gameObject, "time", 1));
		}
	}
	
	void SpawnDeathAnimation()
	{
		Vector3 pos = gameObject.transform.position;
		// The same planar direction used for rolling sets the death effect's facing. For example,
		// direction (0,1) gives an angle of 90 degrees about the z axis.
		Vector3 axis = controller.direction;
		axis.z = 0f;
		float angle = Mathf.Atan2(axis.y, axis.x) * Mathf.Rad2Deg;
		
		Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
		
		GameObject death = Instantiate(deathPrefab) as GameObject;
		// The prefab keeps its own depth and takes only x and y from the roller.
		pos.z = death.transform.position.z;
		death.transform.position = pos;
		death.transform.rotation = q;
		Messenger<GameObject>.Invoke("weaponFinished",gameObject);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// This and the next three methods are iTween onupdate targets, which are looked up by the
	/// string names passed in TimeOut and OnFinishedShrinking, so renaming them breaks those
	/// tweens.
	/// </summary>
	void UpdateParticleLife(float val)
	{
		trail.startLifetime = val;
	}
	
	void UpdateParticleRate(float val)
	{
		trail.emissionRate = val;
	}
	
	void UpdateParticleSize(float val)
	{
		trail.startSize = val;
	}
	
	void UpdateMaxSpeed(float val)
	{
		maxSpeed = val;
	}
	
	void OnFinishedShrinking()
	{
		// GetSpeed clamps to maxSpeed, so easing maxSpeed to 1 over 0.74 seconds slows the roller.
		// When the tween completes, OnFinishedStopping spawns the death animation.
		iTween.ValueTo(gameObject, iTween.Hash("from", maxSpeed, "to", 1, 
			"onupdate", "UpdateMaxSpeed", "onupdatetarget", gameObject, "time", 0.74f,
			"oncomplete", "OnFinishedStopping", "oncompletetarget", gameObject));
	}
	
	void OnFinishedStopping()
	{	
		SpawnDeathAnimation();
	}
	
	
	
	void OnTriggerEnter(Collider other)
	{
		// Collisions count only once timeTilCollisionActive has run out.
		if( timeTilCollisionActive > 0f )
		{
			return;
		}
		
		if(other.gameObject.CompareTag("Player"))
		{
			if(!hit)
			{
				hit = true;
			}
			
			Vector3 dir = other.gameObject.transform.position;
			
			Vector3 pos = gameObject.transform.position;
			// The vector points from the player to the roller, so the roller is sent away from the
			// player. The player's speed still passes through the maxSpeed cap in GetSpeed.
			Vector3 axis = pos - dir;
			axis.Normalize();
			
			speed = playerController.playerSpeed;
			controller.direction = axis;
			
			Messenger<GameObject>.Invoke("playerHitBrimstone",gameObject);
			Fabric.EventManager.Instance.PostEvent("weapon/brimstone_hit_player", Fabric.EventAction.PlaySound, gameObject);
		}
		
		if(other.gameObject.CompareTag("brimstone"))
		{
			Vector3 dir = other.gameObject.transform.position;
			
			Vector3 pos = gameObject.transform.position;
			Vector3 axis = pos - dir;
			axis.Normalize();
			
			// The normal runs from the other stone's centre. For example, moving (1,0) into a
			// stone directly ahead gives the normal (-1,0), and the reflection is (-1,0).
			Vector3 newDirection = Vector3.Reflect(controller.direction, axis);
			controller.direction = newDirection;
			
			Fabric.EventManager.Instance.PostEvent("weapon/brimstone_hit_wall", Fabric.EventAction.PlaySound, gameObject);
		}
	}
	
	float GetSpeed()
	{
		if(speed > maxSpeed)
		{
			return maxSpeed;
		}
		else
		{
			return speed;
		}
	}
	
	void DoMovementUpdate()
	{
		
		Vector3 pos = gameObject.transform.position;
		float currSpeed = GetSpeed();
		// Distance per frame is direction times the capped speed times TimeManager.deltaTime.
		pos = pos + (controller.direction * currSpeed * TimeManager.deltaTime);
		
		gameObject.transform.position = pos;
	}
	
	public static void CleanUpAllBrimstones()
	{
		// Every object tagged "brimstone" is expected to carry a BrimstoneRoller.
		GameObject[] stones = GameObject.FindGameObjectsWithTag("brimstone");
		foreach(GameObject stone in stones)
		{
			stone.GetComponent<BrimstoneRoller>().CleanUp();
		}
	}
}
