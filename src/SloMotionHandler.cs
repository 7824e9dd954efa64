/*
 * Uses iTween to ease Time.timeScale down to 0.4 and then back to 1, keeping the physics step
 * proportional. Callbacks go to the main camera, which must carry this component.
 */
using UnityEngine;

public class SloMotionHandler : MonoBehaviour
{
	static float fixedDelta = 0.0166667f;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void UpdateTimeScale(float newValue) {
		Time.timeScale = newValue;
		// Scales the physics step with the time scale: 0.4 gives about 0.00667 s, where fixedDelta
		// is a 60 Hz step.
		Time.fixedDeltaTime = fixedDelta * newValue;
	}

	public void StartSlowingDown ()
	{
		iTween.ValueTo( Camera.main.gameObject, iTween.Hash(
			"from", Time.timeScale,
			"to", 0.4f, 
			"time", 0.4f,
			"easetype", iTween.EaseType.easeOutExpo,
			"onupdate", "UpdateTimeScale", 
			"onupdatetarget", Camera.main.gameObject,
			"ignoretimescale", false,
			"oncomplete", "FinishedSlowingDown",
			"oncompletetarget", Camera.main.gameObject
           ));
	}

	public void FinishedSlowingDown() {
		iTween.ValueTo( Camera.main.gameObject, iTween.Hash(
			"from", Time.timeScale,
			"to", 1, 
			"time", 0.7f,
			"easetype", iTween.EaseType.easeInExpo,
			"onupdate", "UpdateTimeScale", 
			"onupdatetarget", Camera.main.gameObject,
			"ignoretimescale", false,
			"delay", 0.2f
		));
	}
}
