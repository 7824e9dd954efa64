/*
 * After delay seconds have passed, centers the scroll view on targetPage once, then disables
 * itself so Update stops.
 */
using UnityEngine;

public class HelpMenuIntro : MonoBehaviour
{
	public float delay = 0.4f;
	
	public GameObject targetPage;
	
	UICenterOnChild _centerManager;
	float _timeLeft;
	IndependentTimeScale _timeScaler;
	
	// Use this for initialization
	void Start ()
	{
		_timeScaler = gameObject.AddComponent<IndependentTimeScale>();
		_timeLeft = delay;
		_centerManager = gameObject.GetComponent<UICenterOnChild>();
	}	
	
	void MoveToPage1()
	{
		_centerManager.CenterTo(targetPage.transform);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Counts down with realTimeDelta rather than the scaled frame delta; with delay 0.4 the
		// page moves on the first frame the summed deltas pass 0.4.
		_timeLeft -= _timeScaler.realTimeDelta;
		if (_timeLeft < 0)
		{
			MoveToPage1();
			this.enabled = false;
		}
	}
}
