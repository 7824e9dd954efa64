/*
 * Moves a dot along direction at speed, plus windDirection at windSpeed when useWind is set, with
 * collider and bounce movement off, and kills it through its EnemyDotAI's collisionManager after
 * timeOut seconds.
 */
using UnityEngine;

public class TurretShotEnemy : EnemyBehavior {
	
	public float speed;
	public Vector3 direction;
	public float windSpeed;
	public bool useWind;
	public Vector3 windDirection = Vector3.zero;
	
	private float timeLeft;
	public float timeOut = 7;
	
	private Transform _transform;
	private void Awake(){
		_transform = gameObject.transform;
	}
	
	public override void Start () {	
		
	}
	
	void OnEnable() {
		timeLeft = timeOut;
		
		gameObject.GetComponent<EnemyDotAI>().disableBounceMovement = true;
		gameObject.collider.enabled = false;
	}
	
	void Update () {
		
		// Direction vectors are not normalized here, so a direction of length 2 doubles the
		// effective speed.
		_transform.position += direction*speed*TimeManager.deltaTime;
		
		if( useWind ){
			_transform.position += windDirection*windSpeed*TimeManager.deltaTime;
		}
		
		timeLeft -= TimeManager.deltaTime;
		
		if( timeLeft < 0 ){
			EnemyDotAI ai = gameObject.GetComponent<EnemyDotAI>();
			ai.collisionManager.KillEnemy( ai, false, false, false );
		}
	}
}
