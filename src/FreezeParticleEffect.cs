/*
 * Keeps a static registry of enabled particle components so that freeze and unfreeze can pause or
 * resume every registered ParticleSystem at once.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(ParticleSystem))]
public class FreezeParticleEffect : MonoBehaviour {
	/// <summary>
	/// Shared across all instances; each registers while enabled.
	/// </summary>
	private static List<FreezeParticleEffect> _listeners;
	private ParticleSystem _system;
	
	private void OnEnable() {
		// The system is cached before registering, so a freeze issued right after enabling never
		// finds it unset.
		_system = gameObject.GetComponent<ParticleSystem>();
		
		if (_listeners == null) {
			_listeners = new List<FreezeParticleEffect>();
		}
		
		_listeners.Add(this);
	}
	
	private void Start () {
		
	}
	
	private void Update () {
		
	}
	
	private void OnDisable() {
		// Disabled instances drop out of the list, so they are not paused or resumed while
		// inactive.
		_listeners.Remove(this);
	}
	
	private void Freeze() {
		_system.Pause();
	}
	
	private void Unfreeze() {
		_system.Play();
	}
	
	public static void FreezeAllParticles() {
		if (_listeners == null) {
			_listeners = new List<FreezeParticleEffect>();
		}
		foreach(FreezeParticleEffect listener in _listeners) {
			listener.Freeze();
		}
	}
	
	public static void UnfreezeAllParticles() {
		if (_listeners == null) {
			return;
		}
		foreach(FreezeParticleEffect listener in _listeners) {
			listener.Unfreeze();
		}
	}
}
