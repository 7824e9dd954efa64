/*
 * Disables targetScript once, after delay seconds of TimeManager game time. The countdown stalls
 * while game time is scaled to zero.
 */
using UnityEngine;

public class ScriptDisabler : MonoBehaviour
{
    public MonoBehaviour targetScript;
    public float delay = 0.0f;

	// Use this for initialization
	void Start ()
    {
        timeLeft = delay;
        triggered = false;
	}

    private bool triggered = false;
    private float timeLeft = 0.0f;
	// Update is called once per frame
	void Update ()
    {
        timeLeft -= TimeManager.deltaTime;

        if (timeLeft <= 0.0f && triggered == false)
        {
            triggered = true;
            targetScript.enabled = false;
        }
	}
}
