/*
 * Pauses and resumes this object's tk2dSpriteAnimator, and keeps a static list of instances from
 * Awake until destruction so that all of them can be toggled together.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof(tk2dSpriteAnimator))]
public class FreezeSpriteAnimatorListener : MonoBehaviour {
	private static List<FreezeSpriteAnimatorListener> _listeners;
	
	private tk2dSpriteAnimator _anim;
	
	private void Awake() {
		// Cached in Awake, before registering, so a freeze that arrives before Start still has the
		// animator.
		_anim = gameObject.GetComponent<tk2dSpriteAnimator>();
		
		if (_listeners == null) {
			_listeners = new List<FreezeSpriteAnimatorListener>();
		}
		
		_listeners.Add(this);
	}

	void OnDestroy() {
		if (_listeners == null) {
			return;
		}
		
		_listeners.Remove(this);
	}
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Freeze() {
		_anim.Paused = true;
	}
	
	public void Unfreeze() {
		_anim.Paused = false;
	}
	
	public static void FreezeAll() {
		if (_listeners == null) {
			// Creating the list here lets a freeze issued before any listener wakes still run,
			// looping over nothing.
			_listeners = new List<FreezeSpriteAnimatorListener>();
		}
		foreach(FreezeSpriteAnimatorListener listener in _listeners) {
			listener.Freeze();
		}
	}
	
	public static void UnfreezeAll() {
		if (_listeners == null) {
			return;
		}
		foreach(FreezeSpriteAnimatorListener listener in _listeners) {
			listener.Unfreeze();
		}
	}
}
