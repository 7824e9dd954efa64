/*
 * Freezes gameplay for freezeTime seconds. Start sets TimeManager.timeScale to zero and freezes
 * everything, and Update counts down with Unity's Time.deltaTime, which the TimeManager scale does
 * not affect, then restores scale 1 once.
 */
using UnityEngine;

public class FreezeFrameScript : MonoBehaviour
{
    public float freezeTime = 1.0f;

    private float timeLeft;
    private bool triggered = false;

	// Use this for initialization
	void Start ()
    {
        timeLeft = freezeTime;
        TimeManager.timeScale = 0.0f;
        Freezer.FreezeAll();
	}
	
	// Update is called once per frame
	void Update ()
    {
        timeLeft -= Time.deltaTime;

        if (timeLeft <= 0.0f && !triggered)
        {
            triggered = true;
            TimeManager.timeScale = 1.0f;
            Freezer.UnfreezeAll();
            enabled = false;
        }
	}

    public static void FreezeGame(float seconds)
    {
        GameObject go = new GameObject();
        FreezeFrameScript script = go.AddComponent<FreezeFrameScript>();
        script.freezeTime = seconds;
        // The temporary object is destroyed after twice the freeze time, which leaves room for the
        // countdown to finish.
        Object.Destroy(go, seconds * 2.0f);
    }
}
