/*
 * Every reloadSpeed seconds the turret spawns an enemy dot at barrelMount, aimed at the object
 * tagged Player and given fireSpeed, and each frame it eases its rotation toward the last aim.
 * aimVector starts at Vector3.right and changes only when a shot is fired, so the turret turns
 * toward where it last fired rather than tracking continuously.
 */
using UnityEngine;

public class EnemyTurretControl : MonoBehaviour {
	
	private Transform _transform;
	public GameObject enemyPrefabToFire;
	public GameObject barrelMount;
	public float fireSpeed = 4;
	public float reloadSpeed = 6;
	private float currentReloadTime;
	private Vector3 aimVector;
	
	private void Awake(){
		_transform = gameObject.transform;
	}
	
	void Start () {
		currentReloadTime = reloadSpeed;
		aimVector = Vector3.right;
	}
	
	void Update () {
	
		UpdateFiring();
		TurnTurret( aimVector );
	}
	
	private void UpdateFiring(){
		
		currentReloadTime -= TimeManager.deltaTime;
		
		if( currentReloadTime <= 0 ){
			currentReloadTime = reloadSpeed;
			FireEnemy();
		}
	}
	
	private void FireEnemy(){
		Vector3 origin = barrelMount.transform.position;
		
		Vector3 fireDirection = TargetPlayer();
		
		aimVector = fireDirection;
		
		GameObject dot = EnemyDotAI.CreateEnemyDot( origin );
		if( dot == null ) return;
		EnemyDotAI dotAI = dot.GetComponent<EnemyDotAI>();
		
		dotAI.direction = fireDirection;
		dotAI.currentSpeed = fireSpeed;
		
	}
	
	private void TurnTurret( Vector3 direction ){
		
		float angle = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg;
		
		Quaternion rot = Quaternion.AngleAxis( angle, Vector3.forward);
		// Slerp with 0.12 covers 12% of the remaining angle each frame, so the turn slows as it
		// closes and its pace follows frame rate rather than TimeManager.
		_transform.rotation = Quaternion.Slerp( _transform.rotation, rot, .12f );
	}
	
	private Vector3 TargetPlayer(){
		
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		Vector3 target = player.transform.position;
		
		Vector3 origin = _transform.position;
		
		Vector3 aimDirection = target - origin;
		aimDirection.Normalize();
		
		return aimDirection;
	}
}
