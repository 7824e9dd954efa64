/*
 * Slides a dot straight from startingPoint to targetPoint over timeToPoint seconds with its
 * collider off, waits waitTimeAtPoint seconds, then asks its EnemyDotAI to change state.
 */
using UnityEngine;


public class EnemyMoveToPoint : EnemyBehavior {
	
	
	[HideInInspector]
	public Vector3 targetPoint;
	[HideInInspector]
	public Vector3 startingPoint;
	public float timeToPoint = 1;
	private float currentTime;
	public float waitTimeAtPoint = 1;
	private float currentWaitTime;
	
	public override void Start () {	
		
	}
	
	void OnEnable() {
		currentWaitTime = waitTimeAtPoint;
		gameObject.collider.enabled = false;
		currentTime = 0;
	}
	
	void Update () {
		
		float temp = currentTime/timeToPoint;
		
		// Past the end the position is no longer updated and only the wait countdown runs.
		if( temp>1 ){
			temp = 1;
			currentWaitTime -= TimeManager.deltaTime;
			if( currentWaitTime <= 0 ){
				gameObject.GetComponent<EnemyDotAI>().ChangeToState("");
			}
			
		} else {
			Vector3 pos = Vector3.Lerp( startingPoint, targetPoint, temp );
			gameObject.transform.position = pos;
		}
		
		currentTime += TimeManager.deltaTime;
		
	}
}
