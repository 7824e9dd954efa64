/*
 * Gives a rigidbody cap one push in a fixed direction and leaves the rest to physics. Start picks
 * the direction and arms boostOnResume, which FixedUpdate spends on a single impulse once game
 * time runs. With freezePhysicsOnDisable, OnDisable saves gravity, the kinematic flag and
 * velocities and makes the body kinematic, and OnEnable restores and clears that snapshot.
 */
using UnityEngine;

/**
 * Cap Movement Controller (Physics-Driven)
 * 
 * Uses Unity's phyisics system.
 */
[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss/Boundary Collider (Cap Movement Controller) - Physics Driven")]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(IgnoreCollisionsWithPlayer))]
[ RequireComponent(typeof(FreezePhysicsListener))]
public class CapMovementControllerWithPhysics : MonoBehaviour 
{
	public Vector3 direction = Vector3.right;
	public bool initToRandomDirection = true;
	public float speed = 100;		// force applied
	public bool freezePhysicsOnDisable = false;	
	
	bool boostOnResume = false;
	FreezePhysicsState _disabledState = null;
	
	void Start() {
		_disabledState = null;
		boostOnResume = false;
		if (initToRandomDirection) {
			direction = Random.onUnitSphere;
			// Flattening to XY before normalizing keeps the push in the play plane and at unit
			// length.
			direction.z = 0;
			direction.Normalize();
		}
		// Zero sleep thresholds keep the body from going to sleep while it moves slowly.
		rigidbody.sleepVelocity = 0;
		rigidbody.sleepAngularVelocity = 0;
		boostOnResume = true;
	}
	
	void OnEnable() {
		if (freezePhysicsOnDisable) {
				if (_disabledState != null) {
					FreezePhysicsState s = _disabledState;
					gameObject.rigidbody.useGravity = s.usedGravity;
					gameObject.rigidbody.isKinematic = s.usedKinematics;
					if (!gameObject.rigidbody.isKinematic) {
						gameObject.rigidbody.velocity = s.velocity;
						gameObject.rigidbody.angularVelocity = s.angularVelocity;
					}  
					_disabledState = null;
				}
		} 
	}
	void OnDisable() {
		if (freezePhysicsOnDisable) {
			_disabledState = new FreezePhysicsState();
			_disabledState.usedGravity = gameObject.rigidbody.useGravity;
			_disabledState.usedKinematics = gameObject.rigidbody.isKinematic;
			_disabledState.angularVelocity = gameObject.rigidbody.angularVelocity;
			_disabledState.velocity = gameObject.rigidbody.velocity;
			gameObject.rigidbody.useGravity = false;
			gameObject.rigidbody.isKinematic = true;
		} 
	}
	
	void FixedUpdate() {
		// The impulse waits until timeScale reaches epsilon, so a cap started during a pause moves
		// only once time runs again.
		if (boostOnResume && TimeManager.timeScale >= float.Epsilon) {
			// Example: speed 100 and deltaTime 0.02 give an impulse of magnitude 2 along
			// direction.
			rigidbody.AddForce(direction * speed * TimeManager.deltaTime, ForceMode.Impulse);
			boostOnResume = false;
		}
	}
}
