/*
 * Each listener saves its rigidbody's gravity, kinematic flag, velocities and trail length, then
 * freezes the body by making it kinematic without gravity and restores the saved state on
 * unfreeze. Static methods apply this to every listener registered from Awake until destruction.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Utility/Freeze Physics Listener")]
public class FreezePhysicsListener : MonoBehaviour {
	private static List<FreezePhysicsListener> _listeners;	
	
	/// <summary>
	/// When set, a non-kinematic body is stopped before its state is saved, so it resumes from rest
	/// rather than with its old motion.
	/// </summary>
	public bool zeroOutPhysicsValues = false;
	
	/// <summary>
	/// Holds the state captured by the last freeze; null means there is nothing to restore.
	/// </summary>
	private FreezePhysicsState frozenState = null;
	
	private void Awake() {
		if (_listeners == null) {
			_listeners = new List<FreezePhysicsListener>();
		}
		
		_listeners.Add(this);
	}
	
	// Use this for initialization
	void Start () {
	}
	
	void OnDestroy() {
		if (_listeners == null) {
			return;
		}
		
		_listeners.Remove(this);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void FreezePhysics() {
		if (zeroOutPhysicsValues && !gameObject.rigidbody.isKinematic) {
			gameObject.rigidbody.velocity = Vector3.zero;
			gameObject.rigidbody.angularVelocity = Vector3.zero;
		}
		
		FreezePhysicsState oldstate = new FreezePhysicsState();
		
		oldstate.usedGravity = gameObject.rigidbody.useGravity;
		oldstate.usedKinematics = gameObject.rigidbody.isKinematic;
		oldstate.angularVelocity = gameObject.rigidbody.angularVelocity;
		oldstate.velocity = gameObject.rigidbody.velocity;
		gameObject.rigidbody.useGravity = false;
		gameObject.rigidbody.isKinematic = true;
		
		TrailRenderer trail = gameObject.GetComponent<TrailRenderer>();
		
		if (trail) {
			oldstate.trailTime = trail.time;
			// A long trail lifetime keeps the trail from fading while the object stays still.
			trail.time = 999;
		}
		
		frozenState = oldstate;
	}
	
	private void UnfreezePhysics() {
		FreezePhysicsState state = frozenState;	
		// Unfreezing without a prior freeze, or on an object without a rigidbody, does nothing.
		if (gameObject.rigidbody == null || state == null) {
			return;
		}
		
		gameObject.rigidbody.useGravity = state.usedGravity;
		gameObject.rigidbody.isKinematic = state.usedKinematics;
		
		// Velocities are restored only when the body was dynamic before the freeze.
		if (!gameObject.rigidbody.isKinematic) {
			gameObject.rigidbody.velocity = state.velocity;
			gameObject.rigidbody.angularVelocity = state.angularVelocity;
		}
		
		TrailRenderer trail = gameObject.GetComponent<TrailRenderer>();
		if (trail) {
			trail.time = state.trailTime;
		}
		
		// Cleared so that a second unfreeze cannot reapply stale values.
		frozenState = null;
	}
	
	public static void FreezeAllPhysics() {
		if (_listeners == null) {
			_listeners = new List<FreezePhysicsListener>();
		}
		foreach(FreezePhysicsListener listener in _listeners) {
			listener.FreezePhysics();
		}
	}
	
	public static void UnfreezeAllPhysics() {
		if (_listeners == null) {
			return;
		}
		foreach(FreezePhysicsListener listener in _listeners) {
			listener.UnfreezePhysics();
		}
	}
}
