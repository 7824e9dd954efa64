/*
 * Lets every animated object be paused and resumed together. Each instance joins a static list in
 * Awake and leaves it in OnDestroy, and FreezeAll and UnfreezeAll walk that list. Freeze stores
 * each animation state's speed in _speedRestore and sets it to 0, and Unfreeze puts the stored
 * speed back. Both skip objects that are inactive in the hierarchy.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * Freeze Animation Clip Listener
 */
[AddComponentMenu("SYVEVO/Tilt to Live 2/Animation Helpers/Freeze Anim Clip Listener")]
[RequireComponent(typeof(Animation))]
public class FreezeAnimClipListener : MonoBehaviour 
{
	private static List<FreezeAnimClipListener> _listeners = null;	
	
	private Animation _anim = null;
	private Dictionary<AnimationState,float> _speedRestore;
	
	void Awake () {
		_speedRestore = new Dictionary<AnimationState, float>();
		_anim = gameObject.GetComponent<Animation>();  
		if (_listeners == null) {
			_listeners = new List<FreezeAnimClipListener>();	
		}
		_listeners.Add(this);
	}
	
	void OnDestroy() {
		if (_listeners == null) {
			return; // no need to lookup, it's already been destroyed
		}
		_listeners.Remove(this);	
	}
	
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Freeze() {
		if (!gameObject.activeInHierarchy) {
			return;	
		}
		foreach (AnimationState state in _anim) {
			_speedRestore.Add(state, state.speed);
			state.speed = 0;
		}	
	}
	
	public void Unfreeze() {
		if (!gameObject.activeInHierarchy) {
			return;	
		}
		foreach (AnimationState state in _anim) {
			if (_speedRestore.ContainsKey(state)) {
                float speedRestore = _speedRestore[state];
                state.speed = speedRestore;
				_speedRestore.Remove(state);
			} else {
				// States with no saved speed, such as those on an object that was inactive during
				// Freeze, resume at normal speed 1.
				state.speed = 1.0f;
			}
            // Steps back one frame, so the frame that unfreezes does not advance the animation.
            state.time -= Time.deltaTime;
		}		
	}
	
	public static void FreezeAll() {
		// Creating the list here lets FreezeAll run before any listener has woken.
		if (_listeners == null) {
			_listeners = new List<FreezeAnimClipListener>();	
		}
		foreach(FreezeAnimClipListener listener in _listeners){
			listener.Freeze();	
		}
	}
	
	public static void UnfreezeAll() {
		if (_listeners == null) {
			return;
		}
		foreach(FreezeAnimClipListener listener in _listeners) {
			listener.Unfreeze();	
		}
	}
}
