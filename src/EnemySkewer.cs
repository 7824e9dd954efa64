/*
 * A projectile that faces along direction, holds still for timeTilLaunch seconds, then moves along
 * direction scaled by speed; CreateEnemySkewer takes one from the object pool, sets it up and
 * calls Start itself.
 */
using UnityEngine;

public class EnemySkewer : MonoBehaviour {
	
	private Transform _transform;
	[HideInInspector]
	public Vector3 direction = Vector3.right;
	public float speed = 1.0f;
	public float timeTilLaunch = 3;
	private float timLeft;
	
	private void Awake(){
		_transform = gameObject.transform;
	}
	
	void Start () {
	
		timLeft = timeTilLaunch;
		
		// Atan2 turns the direction into a z-axis angle; for (0,1) this gives 90 degrees.
		float angle = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg;
		Quaternion q = Quaternion.AngleAxis (angle, Vector3.forward);
		_transform.rotation = q;
	}
	
	void Update () {
	
		timLeft -= TimeManager.deltaTime;
		
		if( timLeft > 0 ) return;
		
		Vector3 newPos = _transform.position;
		newPos += direction*speed*TimeManager.deltaTime;
		
		_transform.position = newPos;
		
	}
	
	static public GameObject CreateEnemySkewer( Vector3 pos, Vector3 direction, float speed ){
		
		GameObject temp = ObjectPool.instance.GetObjectForType("skewerPF", false );
		EnemySkewer skewer = temp.GetComponent<EnemySkewer>();
		
		skewer.direction = direction;
		skewer.speed = speed;
		temp.transform.position = pos;
		// Start is called by hand so a reused pooled object resets its countdown and faces its new
		// direction.
		skewer.Start();
		
		return temp;
	}
}
