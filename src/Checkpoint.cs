using UnityEngine;

public class Checkpoint : MonoBehaviour {
	bool _triggered;
	
	void Start () {
		_triggered = false;
	}
	
	void Update () {
	}
	
	void OnTriggerEnter(Collider other) {
		// Trigger messages reach disabled components too, so the enabled check is needed;
		// _triggered limits it to one firing.
		if(!enabled || _triggered) {
			return;
		}
		
		// Only a living player clears it; a crashed one waits for its revive.
		if(other.gameObject.CompareTag("Player") && other.gameObject.GetComponent<PlayerControl>().IsAlive()) {
			_triggered = true;
			
			Fabric.EventManager.Instance.PostEvent("common/checkpoint", Fabric.EventAction.PlaySound, this.gameObject);
			Messenger.Invoke(CheckpointMonitor.MSG_CHECKPOINT_CLEARED);
		}
	}
}
