using UnityEngine;

public class PinballIntroHook : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Raises the pinball launch message.
	/// </summary>
	void LaunchBall() {
		Messenger.Invoke("LaunchPinball");
	}
}
