/*
 * Moves a dot along path over followTime seconds with its collider off, then asks its EnemyDotAI
 * to change state.
 */
using UnityEngine;

public class EnemyFollowPath : EnemyBehavior {
	
	[HideInInspector]
	public Vector3[] path;
	public float followTime = 6;
	private float currentTime;
	
	private EnemyDotAI ai;
	
	private Transform _dotTransform;
	
	private void Awake(){
		_dotTransform = gameObject.transform;
	}
	
	public override void Start () {	
		
		currentTime = 0;
		
		if( ai == null ){
			ai = gameObject.GetComponent<EnemyDotAI>();
		}
		
	}
	
	void OnEnable() {
		gameObject.collider.enabled = false;
		currentTime = 0;
		
	}
	
	void Update () {
		
		// Progress is read before the clock advances, so the first frame samples the path start;
		// with followTime 6, after 3 seconds temp is 0.5.
		float temp = currentTime/followTime;
		currentTime += TimeManager.deltaTime;
		
		if( temp > 1 ){
			ai.ChangeToState("");
		} else {
			//Notice that we use the iTween to help us find a point on a path
			Vector3 movementPoint = iTween.PointOnPath(path, temp);
			_dotTransform.position = movementPoint;
		}
	}
}
