/*
 * Turns each barrier kill, from a normal hit or a superball, into a BaronVoiceSystem.MSG_KILL
 * broadcast, listening only while enabled.
 */
using UnityEngine;

public class ComboVoiceListener : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable() {
		Messenger<PinBarrier>.AddListener("KilledBarrier", OnKill);
		Messenger<PinBarrier>.AddListener("KilledBarrierViaSuperball", OnKill);
	}
	
	void OnDisable() {
		Messenger<PinBarrier>.RemoveListener("KilledBarrier", OnKill);
		Messenger<PinBarrier>.RemoveListener("KilledBarrierViaSuperball", OnKill);
	}
	
	/// <summary>
	/// The killed barrier passed in is not used.
	/// </summary>
	void OnKill( PinBarrier link ) {
		Messenger.Invoke( BaronVoiceSystem.MSG_KILL );
	}
}
