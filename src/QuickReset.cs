using UnityEngine;

/// <summary>
/// Reloads a fixed level whenever the player crashes.
/// </summary>
public class QuickReset : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable() {
        Messenger.AddListener("PlayerCrashedAndBurned", OnCrashNBurn);
    }

    void OnDisable() {
        Messenger.RemoveListener("PlayerCrashedAndBurned", OnCrashNBurn);
    }

    void OnCrashNBurn() {
        LoadScreenLogic.LoadLevel("BrimstoneSoccer_pinsoccer");
    }
}
