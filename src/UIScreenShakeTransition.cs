using UnityEngine;

public class UIScreenShakeTransition : MonoBehaviour {
	
	public float amount;
	public float time;
	public float delay;
	
	private float delayLeft;

	// Use this for initialization
	void Start () {
		delayLeft = delay;
	}
	
	// Update is called once per frame
	void Update () {
        delayLeft -= TimeManager.deltaTime;
		if( delayLeft <= 0 ){
            // Counts with TimeManager time, not real time, then sends one shake and disables
            // itself.
            Messenger<float, float, int>.Invoke("camShake", amount, time, LayerMask.NameToLayer("2D UI"));
            enabled = false;
        }
	}
}
