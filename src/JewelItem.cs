using UnityEngine;

/// <summary>
/// Jewel item.
/// 
/// Methods for spawning A Jewel type prefab item
/// This object will then be Pooling by the ObjectPool
/// 
/// As well it is independently time scaled, and will shrink overtime
/// when it shrinks enough to be unnoticable to the player it will be removed.
/// </summary>
public class JewelItem : MonoBehaviour {
	
	GameObject player;
	Rigidbody body;
	
	public float timeToLive = 3.0f;
	float colRadius,
		  plrRadius;
	
	public float pullRadius = 0.99f;

	public float maxVelocity 	= 4.0f;
	public float maxHookVelocity = 30.0f;
	
	bool hooked;
	
	float timeLeft;
	
	// pooled flag that should NOT be set (and shouldn't even be needed)
	// If so object is being double counted somewhere.
	bool pooled;
	
	Vector3 velocity;
	float torque;
	float angle;
	
	// timed to shrink
	float timeToShrink;
	bool beganShrinking = false;
	
	//screen boundaries
	WorldBoundary boundary;
	
	//timeline tween scale in
	GoTween _appearanceTween;
	GoTween _shrinkTween;

	/// <summary>
	/// Unity runs Start only once per component. CreateJewel calls it again on every reuse from the
	/// pool, so all per-life state must be reset here.
	/// </summary>
	public void Start () {
		boundary = GameObject.FindGameObjectWithTag ("worldBounds").GetComponent<WorldBoundary>();
		pooled = false;
		hooked = false;
		timeLeft = timeToLive;
		player = GameObject.FindGameObjectWithTag ("Player");
		plrRadius = player.GetComponent<PlayerControl> ().playerRadius;
		// Spin is in degrees per second, because angle feeds Quaternion.AngleAxis.
		torque = Random.Range (0.0f, 600.0f);
		// Shrinking starts one second before removal. The shrink tween lasts 0.5 s, so with
		// timeToLive 3 it runs from 2.0 s to 2.5 s.
		timeToShrink = timeToLive - 1.0f;
		beganShrinking = false;
		// If the random point lies on the z axis, the flattened vector is zero and stays zero
		// after Normalize, so the jewel starts still.
		Vector3 vel = Random.onUnitSphere;
		vel.z = 0;
		vel.Normalize();
		velocity = vel*maxVelocity;
		transform.localScale = Vector3.one;
		colRadius = GetComponent<SphereCollider>().radius;
		
		
		// local appearance tween
		if (_appearanceTween == null)
			SetupShowTween ();
		if ( _shrinkTween == null)
			SetupShrinkTween();

		//animation on spawn tween
		Go.addTween(_shrinkTween);
		_shrinkTween.rewind();
		// The jewel starts at a random scale between 0 and 2, then springs elastically to 1.
		transform.localScale = Vector3.one*Random.Range(0.0f, 2.0f);
		Go.addTween(_appearanceTween);
		_appearanceTween.rewind();
		_appearanceTween.play();
	}

	// ELASTIC TWEEN SETUP
	void SetupShowTween() 
	{
		var prop = new ScaleTweenProperty (Vector3.one, false);

		var tweenConfig = new GoTweenConfig ();
		tweenConfig.addTweenProperty (prop);
		prop.setEaseType(GoEaseType.ElasticOut);
		
		_appearanceTween = new GoTween(transform, 1.0f, tweenConfig);

		_appearanceTween.autoRemoveOnComplete = false;
	}

	void SetupShrinkTween() 
	{
		var prop = new ScaleTweenProperty (Vector3.zero, false);
		
		var tweenConfig = new GoTweenConfig ();
		tweenConfig.addTweenProperty (prop);
		prop.setEaseType(GoEaseType.BackIn);
		
		_shrinkTween = new GoTween(transform, 0.5f, tweenConfig);

		_shrinkTween.autoRemoveOnComplete = false;
	}
	
	void Update () {
		
		//counting down until object is despawned
		timeLeft -= TimeManager.deltaTime;
		timeToShrink -= TimeManager.deltaTime;
		// beganShrinking stops the shrink tween from being restarted every frame.
		if(timeToShrink < 0.0f && !beganShrinking)
		{
			beganShrinking = true;
			_shrinkTween.rewind();
			_shrinkTween.play();
		}
		
		if(timeLeft < 0.0f)
		{
			RemoveSafely();
			// Return here so a pooled jewel does not move this frame.
			return;
		}
		
		Vector3 plPos = player.transform.position; 
		Vector3 ownPos = this.gameObject.transform.position;
		
		ownPos += velocity*TimeManager.deltaTime;
		angle += torque*TimeManager.deltaTime;
		
		this.gameObject.transform.position = ownPos;
		this.gameObject.transform.rotation =  Quaternion.AngleAxis(angle, Vector3.forward);
		
		BounceMovement();
		velocity *= TimeManager.instance.GetGeometricScalar(0.9f);
		torque *= TimeManager.instance.GetGeometricScalar(0.997f);
		
		// velocity does not exceed max when not attracted by player
		float vMag = velocity.magnitude;		
		// Speed is capped at maxVelocity (4) while drifting and at maxHookVelocity (30) once
		// pulled toward the player.
		if(!hooked)
		{
			if(vMag > maxVelocity)
				velocity = velocity.normalized*maxVelocity;
		} else 
		{
			if(vMag > maxHookVelocity)
				velocity = velocity.normalized*maxHookVelocity;
		}
		
		Vector3 diff = plPos - ownPos;
		float sumRadius = colRadius+plrRadius;
		// Squared distances are compared to avoid a square root. For example, radii 0.25 and 0.5
		// give a limit of 0.5625.
		if(diff.sqrMagnitude <= sumRadius*sumRadius)
		{
			if(pooled)
			{
				Debug.Log ("REPOOLING AN ALREADY POOLED OBJECT");
			}
			RemoveSafely();
			// player hit
			return;
		}
		
		// move toward player
		if(diff.sqrMagnitude < pullRadius*pullRadius || hooked)
		{
			hooked = true;
			
			// move slowly toward player.
			diff.Normalize();
			diff *= 2.0f;
			velocity += diff;
		}
	}
	
	void BounceMovement()
	{
		Vector3 position = this.gameObject.transform.position;
		bool bounce = false;
		Vector3 scalar = Vector3.one;
		
		// Position is clamped back inside the bounds, and only the axis that was crossed has its
		// velocity flipped.
		if(position.x-colRadius < boundary.Left)
		{
			bounce = true;
			scalar.x = -1.0f;
			position.x = boundary.Left+colRadius;
		}
		if(position.x+colRadius > boundary.Right)
		{
			bounce = true;
			scalar.x = -1.0f;
			position.x = boundary.Right-colRadius;
		}
		
		if(position.y+colRadius > boundary.Top)
		{
			bounce = true;
			scalar.y = -1.0f;
			position.y = boundary.Top-colRadius;
		}
		if(position.y-colRadius < boundary.Bottom)
		{
			bounce = true;
			scalar.y = -1.0f;
			position.y = boundary.Bottom+colRadius;
		}
		
		if(bounce)
		{
			velocity.x *= scalar.x;
			velocity.y *= scalar.y;
			// z is zeroed so the jewel stays in the play plane.
			velocity.z = 0;
			this.gameObject.transform.position = position;
		}
	}
	
	void RemoveSafely()
	{
		// State is reset before pooling so the next Start begins from a known lifetime.
		timeLeft = timeToLive;
		hooked = false;
		
		Go.removeTween(_appearanceTween);
		Go.removeTween(_shrinkTween);
		
		if(!ObjectPool.instance.PoolObject(this.gameObject))
		{
			Debug.Log ("failed to pool " + this.gameObject.name +"!");
		}
		pooled = true;
	}
	
	public static GameObject CreateJewel (Vector3 pos)
	{
		GameObject jewel = ObjectPool.instance.GetObjectForType("Jewel", false);
		jewel.transform.position = pos;
		// Start is called by hand because a reused pooled object never receives Unity's Start
		// again.
		jewel.GetComponent<JewelItem> ().Start();
		return jewel;
	}
}
