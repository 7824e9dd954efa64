/*
 * Pauses and unpauses a named sound event on this object through the Fabric event manager, and
 * keeps a static registry so that every listener can be toggled at once.
 */
using UnityEngine;
using System.Collections.Generic;
using Fabric;

public class FreezeSoundListener : MonoBehaviour {
	public string soundEventName;

	private static List<FreezeSoundListener> _listeners;
	
	private void Awake() {
		if (_listeners == null) {
			_listeners = new List<FreezeSoundListener>();
		}
		
		// Listeners stay registered from Awake until they are destroyed, even while disabled.
		_listeners.Add(this);
	}
	
	private void OnDestroy() {
		if (_listeners == null) {
			return;
		}
		
		_listeners.Remove(this);
	}
		
	// Use this for initialization
	void Start () {
		// An object created while the game is already frozen pauses its sound at once instead of
		// waiting for the next freeze.
		if (Freezer.IsFrozen) {
			Freeze ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Freeze() {	
		EventManager.Instance.PostEvent(soundEventName, EventAction.PauseSound,gameObject);
	}
	
	public void Unfreeze() {
		EventManager.Instance.PostEvent(soundEventName, EventAction.UnpauseSound,gameObject);
	}
	
	public static void FreezeAll() {
		if (_listeners == null) {
			_listeners = new List<FreezeSoundListener>();
		}
		foreach(FreezeSoundListener listener in _listeners) {
			listener.Freeze();
		}
	}
	
	public static void UnfreezeAll() {
		if (_listeners == null) {
			return;
		}
		foreach(FreezeSoundListener listener in _listeners) {
			listener.Unfreeze();
		}
	}
}
