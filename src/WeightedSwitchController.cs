/*
 * Plays switch animations when an object tagged Player enters or leaves the trigger. On entry it
 * plays the enter clip and the optional stay loop; on exit it stops the loop and plays the
 * optional exit clip.
 */
using UnityEngine;

public class WeightedSwitchController : MonoBehaviour {
    [Tooltip("target Animation component that houses relevant animation clips")]
    public Animation animComponent;

    [Tooltip("name of clip to play on entering a collider")]
    public string enterClipName;

    [Tooltip("name of clip to play on exiting a collider")]
    public string exitClipName;

    [Tooltip("name of clip to loop while inside a collider")]
    public string stayLoopName;

    void Start() {
        if(!string.IsNullOrEmpty(stayLoopName)) {
            AnimationState state = animComponent[stayLoopName];
            // Play stops only clips on the same layer, so keeping the loop on layer 1 keeps it
            // from cutting off the enter clip on the default layer 0.
            state.layer = 1;
            state.weight = 1f;
        }
    }

    void Update() {

    }

    void OnTriggerEnter(Collider other) {
        if(other.gameObject.CompareTag("Player")) {
            animComponent.Play(enterClipName);
            if(!string.IsNullOrEmpty(stayLoopName)) {
                animComponent.Play(stayLoopName);
            }
        }
    }

    void OnTriggerExit(Collider other) {
        if(other.gameObject.CompareTag("Player")) {
            if(!string.IsNullOrEmpty(stayLoopName)) {
                animComponent.Stop(stayLoopName);
            }

            if(!string.IsNullOrEmpty(exitClipName)) {
                animComponent.Play(exitClipName);
            }
        }
    }
}
