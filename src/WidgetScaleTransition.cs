/*
 * Scales a widget in or out by iTween tweens toward transInEndScale or transOutEndScale, each
 * after its own delay, with the time scale ignored so they run even at a time scale of zero. The
 * iTween onstart callbacks snap the object to the matching start scale when each tween begins
 * after its delay. initializeAtStartScale also snaps it right away, so it doesn't sit at its old
 * size during the delay. Each direction reports its length as delay plus time.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/UI/ScaleTransition")]
public class WidgetScaleTransition : WidgetBaseTransition
{
	public bool initializeAtStartScale;
	public float scaleInDelay;		
	public float scaleInTime = 1.0f;
	public Vector3 transInStartScale = Vector3.one;
	public Vector3 transInEndScale = Vector3.one;
	public iTween.EaseType scaleInEaseType = iTween.EaseType.easeOutCubic;
	
	public float scaleOutDelay;	
	public float scaleOutTime = 1.0f;
	public Vector3 transOutStartScale = Vector3.one;
	public Vector3 transOutEndScale = Vector3.one;
	public iTween.EaseType scaleOutEaseType = iTween.EaseType.easeOutCubic;			
	
	
	// Use this for initialization
	protected override void Start ()
	{
		base.Start();	
	}
	
	protected override void OnTransitionInStart()
	{
		// Snaps to the start scale as the in transition begins, but only when
		// initializeAtStartScale is set.
		if (initializeAtStartScale)
		{
			gameObject.transform.localScale = transInStartScale;
		}
	}
	
	protected override void _TransitionIn()
	{
		if (initializeAtStartScale)
		{
			gameObject.transform.localScale = transInStartScale;
		}
		// OnStartScaleIn is reached by name through iTween's messaging, which is why a private
		// method works; renaming it quietly drops the snap.
		iTween.ScaleTo(gameObject, iTween.Hash("scale", transInEndScale, "easetype", scaleInEaseType, "time", scaleInTime, "delay", scaleInDelay, "onstart", "OnStartScaleIn", "onstarttarget", gameObject,
						"ignoretimescale", true));		
	}	
	
	protected override void _TransitionOut()
	{
		if (initializeAtStartScale)
		{
			// The out direction snaps to transOutStartScale, and the onstart callback repeats this
			// once scaleOutDelay ends.
			gameObject.transform.localScale = transOutStartScale;
		}
		iTween.ScaleTo(gameObject,iTween.Hash("scale", transOutEndScale, "easetype",  scaleOutEaseType, 
						"time", scaleOutTime, "delay", scaleOutDelay, "onstart", "OnStartScaleOut", "onstarttarget", gameObject, 
						"ignoretimescale", true));						
	}	
	
	private void OnStartScaleIn()
	{
		gameObject.transform.localScale = transInStartScale;
	}
	
	private void OnStartScaleOut()
	{
		gameObject.transform.localScale = transOutStartScale;
	}
	
	protected override float _GetTransInTime()
	{
		// Total time in is delay plus duration, e.g. 0.2 + 1.0 = 1.2 seconds.
		return scaleInDelay + scaleInTime;
	}
	
	protected override float _GetTransOutTime()
	{
		return scaleOutDelay + scaleOutTime;
	}
}
