/*
 * Posts the piston's in and out sound events through Fabric. PlayPistonAudio plays both at once on
 * its first call and after delay on later calls; PlayPistonOut and PlayPistonIn each post one
 * event after their own delays.
 */
using UnityEngine;

public class PistonAudio : MonoBehaviour {
	public string outEvent, inEvent;
	public float delay, outDelay, inDelay;
	private bool playedOnce = false;
	
	public void PlayPistonAudio() {
		if(!playedOnce) {
			_PlayAudio();
		}
		else {
			Invoke("_PlayAudio", delay);
		}
		playedOnce = true;
	}	
		
	void _PlayAudio() {
			Fabric.EventManager.Instance.PostEvent(inEvent, Fabric.EventAction.PlaySound, gameObject);
			Fabric.EventManager.Instance.PostEvent(outEvent, Fabric.EventAction.PlaySound, gameObject);
	}
	
	void PlayPistonOut() {
		Invoke("_Out", outDelay);
	}
	
	void PlayPistonIn() {
		Invoke("_In", inDelay);
	}
	
	void _Out() {
		Fabric.EventManager.Instance.PostEvent(outEvent, Fabric.EventAction.PlaySound, gameObject);
	}
	
	void _In() {
		Fabric.EventManager.Instance.PostEvent(inEvent, Fabric.EventAction.PlaySound, gameObject);
	}
}
