/*
 * Physics-driven dot state: on enable it resets its rigidbody, applies any velocity, impulse or
 * explosion push queued beforehand by TransferEnergy, SetInitialForce or AddExplosionForce, then
 * clears those queues and adds a paused shrink tween. Each frame it counts down timeTilStateIsOver
 * and pushes the body along world x from device tilt; when time runs out it restarts the shrink
 * tween. The tween's completion callback only sets a flag, and the next Update then kills the dot
 * through CollisionResolver and removes the tween.
 */
using UnityEngine;

public class PhysicsDotBehavior : EnemyBehavior {
	
	
	public float timeTilStateIsOver = 5;
	
	private bool dead;
	private bool initialVelocitySet;
	private bool initiaTransferSet;
	private Vector3 transferVel;
	private Vector3 initialVel;
	
	private bool exploded;
	private Vector3 explosionEpicenter;
	private float explosionForce;
	private float explosionRadius;
	
	private float timeLeft;
	
	GoTween _shrinkTween;
	
	bool _removeOnNextUpdate;
	
	private Transform _transform;
	private void Awake(){
		_transform = gameObject.transform;
	}
	
	public override void Start () {	
		
	}
	
	private void OnDisable(){
		Go.removeTween( _shrinkTween );
	}
	
	void OnEnable() {
		
		SphereCollider col = gameObject.GetComponent<SphereCollider>();
		
		col.enabled = true;
		
		gameObject.rigidbody.useGravity = false;
		gameObject.rigidbody.isKinematic = false;
		
		gameObject.rigidbody.velocity = Vector3.zero;
		gameObject.rigidbody.angularVelocity = Vector3.zero;
		
		gameObject.rigidbody.useGravity = false;
		
		_removeOnNextUpdate = false;
		
		dead = false;
		
		timeLeft = timeTilStateIsOver;
		
		if( initiaTransferSet ){
			gameObject.rigidbody.velocity = transferVel;
		}
		
		if( initialVelocitySet ){
			gameObject.rigidbody.AddForce( initialVel, ForceMode.Impulse );
		}
		
		if( exploded ){
			
			// With force 10, radius 5 and the dot 2 units from the epicenter, the impulse is
			// 10*(1-0.4)=6 along dir; at 5 units or more it is 0.
			Vector3 dir = (_transform.position-explosionEpicenter);
			float dist = dir.magnitude;
			dir.Normalize();
			
			// The push away from the epicenter falls off linearly with distance, to nothing at the
			// radius.
			gameObject.rigidbody.AddForce( dir*explosionForce*Mathf.Clamp01(1-dist/explosionRadius), ForceMode.Impulse );
		}
		
		initialVelocitySet = false;
		initiaTransferSet = false;
		exploded = false;
		
		
		_transform.localScale = Vector3.one;
		
		// The tween is built once per object and re-added on each enable, since OnDisable removes
		// it and autoRemoveOnComplete is off.
		if( _shrinkTween == null ){
			SetupShrinkTween();
		}
		
		Go.addTween( _shrinkTween );
	}
	
	void Update () {
		
		timeLeft -= TimeManager.deltaTime;
		
		if( timeLeft < 0 && dead == false ){
			
			//kill dot
			ShrinkAndDie();
			
			dead = true;
		}
		// The applied force along world x works out to -2 times the device's x acceleration; the
		// other axes are not used.
		Vector3 dir = Input.acceleration;
		dir.x = -Input.acceleration.y;
		dir.y = Input.acceleration.x;
		
		gameObject.rigidbody.AddForce( new Vector3( -dir.y*2.0f, 0, 0 ), ForceMode.Force );
		
		if( _removeOnNextUpdate ){
			RemoveSafely();
		}
	}
	
	public void TransferEnergy( Rigidbody rb ){
		transferVel = rb.GetPointVelocity( _transform.position );
		initiaTransferSet = true;
	}
	
	public void SetInitialForce( Vector3 vel ){
		initialVel = vel;
		initialVelocitySet = true;
	}
	
	public void AddExplosionForce( float force, Vector3 epicenter, float radius ){
		exploded = true;
		explosionEpicenter = epicenter;
		explosionForce = force;
		explosionRadius = radius;
	}
	
	private void SetupShrinkTween(){
		
		ScaleTweenProperty scaleProp = new ScaleTweenProperty( Vector3.zero, false );
		
		GoTweenConfig config = new GoTweenConfig();
		
		config.addTweenProperty(scaleProp);
		
		// The random delay of up to 0.5 seconds is chosen once, when the tween is first built, and
		// kept on every reuse.
		config.setDelay( Random.Range(0f, 0.5f) );
		
		config.startPaused();
		
		_shrinkTween = new GoTween( _transform, 0.5f, config, FinishedShrinking );
		_shrinkTween.autoRemoveOnComplete = false;
	}
	
	void RemoveSafely(){
		
		CollisionResolver instance = CollisionResolver.Instance;
		
		instance.KillEnemy( gameObject.GetComponent<EnemyDotAI>(), false, false, false );
		
		Go.removeTween(_shrinkTween);
	}
	
	void FinishedShrinking( AbstractGoTween tween ){
		
		
		_removeOnNextUpdate = true;
		
	}
	
	void ShrinkAndDie(){
		_shrinkTween.restart(false);
	}
}
