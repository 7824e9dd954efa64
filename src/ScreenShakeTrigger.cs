using UnityEngine;

[AddComponentMenu("Nimbus/Tilt to Live 2/Boss Deaths/Screen Shake Trigger")]
public class ScreenShakeTrigger : MonoBehaviour
{
    public float amount = 0.0f;
    public float time = 0.0f;

    [Tooltip("leave this false if you plan on using animation events rather than toggling enable/disable")]
    public bool triggerOnEnable = true;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame 
	void Update () {

        // With triggerOnEnable, the shake fires on the first Update after enable and the script
        // then disables itself, so re-enabling shakes again.
        if (triggerOnEnable)
        {
            TriggerShake();
        }
	}

    //animation event hook (you can still call it regardless of the flag)
    private void TriggerShake()
    {
        Camera.main.GetComponent<CameraShakeEffects>().ShakeCamera(amount, time);
        enabled = false;
    }
}
