using System;
using UnityEngine;

public class CatapultCollider : MonoBehaviour {
	
	public float timeLeft;
	
	public bool useTimeOut;
	
	public bool killOnImpact = true;
	
	SphereCollider _collider;
	
	public float pushForce = 40.0f;
	
	[HideInInspector]
	public Vector3 velocity;
	public float inheritedForceFactor = 0.5f;
	public bool inheritVelocityOnCollision;
	
	public bool disableRadiusPenetration;
	
	// Use this for initialization
	void Start () {
		_collider = GetComponent<SphereCollider>();
	}
	

	void Update () {
	
		if(useTimeOut)
		{
			timeLeft	-= TimeManager.deltaTime;
			
			if(timeLeft <= 0.0f)
			{
				Destroy(gameObject);
			}		
		}	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(!enabled)
		{
			return;
		}
		
		if(other.gameObject.CompareTag("enemyDotCollider"))
		{
			OnHitDot(other);
		}
	}
	
	/// <summary>
	/// Stay catches dots that were already inside when they became eligible; OnHitDot filters the
	/// repeats.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(!enabled)
		{
			return;
		}
		
		if(other.gameObject.CompareTag("enemyDotCollider"))
		{
			OnHitDot(other);
		}
	}
	
	void OnHitDot(Collider other)
	{
		// The tagged collider is a child, and EnemyDotAI sits on its parent.
		EnemyDotAI dot = other.gameObject.transform.parent.gameObject.GetComponent<EnemyDotAI>();
		
		// No fling while paused, while any boss is alive, for inactive dots, for dots already
		// flung, or for dots in state 0.
		if( dot.skipCollisionResolution == true ||
			dot.gameObject.activeInHierarchy == false ||
			dot.GetComponent<CatapultedEnemy>().enabled ||
			PauseManager.instance.isPaused == true || 
			dot.state == EnemyState.Inactive ||
			BossSpawnHandler.BOSS_COUNT > 0 )
		{
			return;
		}
		
		Fabric.EventManager.Instance.PostEvent("common/dot/dot_hit_costume", Fabric.EventAction.PlaySound, gameObject);
		
		Vector3 sourcePos = gameObject.transform.position;
		sourcePos.z = 0f;
		
		Vector3 targetPos = dot.gameObject.transform.position;
		CatapultedEnemy enemy = dot.gameObject.GetComponent<CatapultedEnemy>();
		// Set before the state change so the new state starts with these values.
		enemy.sourceRadius = _collider.radius;
		enemy.sourceOfForce = sourcePos;
		enemy.speed = pushForce;
		enemy.killOnImpact = killOnImpact;
		dot.ChangeToState("CatapultedEnemy");
		
		// If the direction of the object is the same as the direction of the dot then clip the
		// dot back to the sphere boundary
		Vector3 targetDir = targetPos - sourcePos;
		// A positive result means the dot lies ahead of this collider's motion.
		float alignment = Vector3.Dot(velocity, targetDir);
		if( disableRadiusPenetration && alignment > 0f )
		{
			targetDir.Normalize();
			// Puts the dot on the sphere surface: radius 2 with the dot 1 unit ahead moves it to 2
			// units ahead.
			targetDir = targetDir * _collider.radius;
			targetPos = sourcePos + targetDir;
			dot.transform.position = targetPos;
		}
		
		// To add some jazz to it, if the object is heading in the same general direction as the dot is then we can
		// use the same force to push the dot along
		if( inheritVelocityOnCollision && alignment > 0f )
		{
			// Velocity 10, factor 0.5, delta 0.02 adds 0.1 to the push speed.
			float power = velocity.magnitude * inheritedForceFactor * TimeManager.deltaTime;	
			
			enemy.speed +=  power;
		}
	}
}
