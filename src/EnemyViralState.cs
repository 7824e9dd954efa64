/*
 * On enable a dot picks one of four axis directions at random and slides splitDistance that way,
 * waits waitTimeAtPoint seconds, then spawns a new dot there that bounces in and is set to enter
 * this same state, before asking its own EnemyDotAI to change state.
 */
using UnityEngine;

public class EnemyViralState : EnemyBehavior {
	
	public float splitDistance;
	[HideInInspector]
	public Vector3 targetPoint;
	[HideInInspector]
	public Vector3 startingPoint;
	public float timeToPoint = 1;
	private float currentTime;
	public float waitTimeAtPoint = 1;
	private float currentWaitTime;
	
	/// <summary>
	/// Stops Update after the split so the new dot is spawned once per enable.
	/// </summary>
	private bool _isDone;
	
	private Transform _transform;
	
	private void Awake(){
		_transform = gameObject.transform;
	}
	
	public override void Start () {	
		
	}
	
	void OnEnable() {
		
		_isDone = false;
		gameObject.collider.enabled = false;
		
		startingPoint = _transform.position;
		
		Vector3[] directions = new Vector3[]{ new Vector3(1,0,0), new Vector3(0,1,0), new Vector3(-1,0,0), new Vector3(0,-1,0)};
		
		// With splitDistance 2 from (0,0,0) the target is (2,0,0), (0,2,0), (-2,0,0) or (0,-2,0);
		// integer Random.Range excludes the upper bound, so indices 0 to 3 are possible.
		targetPoint = startingPoint + directions[ Random.Range( 0, directions.Length ) ]*splitDistance;
		
		currentTime = 0;
		currentWaitTime = waitTimeAtPoint;
	}
	
	void Update () {
		
		if( _isDone ) return;
		
		float temp = currentTime/timeToPoint;
		
		if( temp>1 ){
			temp = 1;
			currentWaitTime -= TimeManager.deltaTime;
			if( currentWaitTime <= 0 ){
				_isDone = true;
				SpawnNextDot();
				gameObject.GetComponent<EnemyDotAI>().ChangeToState("");
			}
			
		} else {
			Vector3 pos = Vector3.Lerp( startingPoint, targetPoint, temp );
			
			_transform.position = pos;
		}
		
		currentTime += TimeManager.deltaTime;
		
	}
	
	private void SpawnNextDot(){
		
		GameObject enemyObj = EnemyDotAI.CreateEnemyDot( _transform.position );
		
		if( enemyObj == null ) return;
		
		EnemyDotAI ai = enemyObj.GetComponent<EnemyDotAI>();
		
		ai.BounceAppear();
		ai.targetStateAfterBounceAppear = "EnemyViralState";
	}
	
}
