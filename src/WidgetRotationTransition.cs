/*
 * Rotates a widget between configured Euler angles with iTween.RotateAdd, ignoring time scale.
 * Each direction first snaps localRotation to its start angles, then adds the difference of end
 * minus start. The tween therefore rotates by that amount rather than toward an absolute
 * orientation. The onstart callbacks snap to the start angles again when the delay ends.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/UI/RotationTransition")]
public class WidgetRotationTransition : WidgetBaseTransition
{
	public float rotationInTime = 1.0f;
	public float rotationInDelay;
	public iTween.EaseType rotationInEaseType = iTween.EaseType.easeOutCubic;
	public Vector3 transInStartRotation;
	public Vector3 transInEndRotation;
	
	public float rotationOutTime = 1.0f;
	public float rotationOutDelay;
	public iTween.EaseType rotationOutEaseType = iTween.EaseType.easeOutCubic;
	public Vector3 transOutStartRotation;
	public Vector3 transOutEndRotation;
	
	protected override void Start()
	{
		base.Start();
	}
	
	protected override void OnTransitionInStart()
	{
		this.gameObject.transform.localRotation = Quaternion.Euler(transInStartRotation);
	}
	
	protected override void _TransitionIn()
	{
		base.gameObject.transform.localRotation = Quaternion.Euler(transInStartRotation);
		
		// Example: start (0,0,-90) and end (0,0,0) add +90 degrees about z, while start (0,0,0)
		// and end (0,0,360) give a full turn, which tweening toward a target orientation would
		// not.
		Vector3 amount = transInEndRotation - transInStartRotation;
		
		iTween.RotateAdd(base.gameObject, iTween.Hash(
                      "amount", amount,
                      "isLocal", true,
                      "easetype", rotationInEaseType,
                      "time", rotationInTime,
                      "delay", rotationInDelay,
                      "onstart", "OnStartRotationIn",
                      "onstarttarget", base.gameObject, "ignoretimescale", true));
	}
	
	protected override void _TransitionOut()
	{
		// Unlike the position transition, the out direction also snaps to its start angles before
		// the delay elapses.
		base.gameObject.transform.localRotation = Quaternion.Euler(transOutStartRotation);
		
		Vector3 amount = transOutEndRotation - transOutStartRotation;
		
		iTween.RotateAdd(base.gameObject, iTween.Hash(
                      "amount", amount,
                      "isLocal", true,
                      "easetype", rotationOutEaseType,
                      "time", rotationOutTime,
                      "delay", rotationOutDelay,
                      "onstart", "OnStartRotationOut",
                      "onstarttarget", base.gameObject, "ignoretimescale", true));
	}
	
	private void OnStartRotationIn()
	{
		this.gameObject.transform.localRotation = Quaternion.Euler(transInStartRotation);
	}
	
	private void OnStartRotationOut()
	{
		this.gameObject.transform.localRotation = Quaternion.Euler(transOutStartRotation);
	}
	
	protected override float _GetTransInTime()
	{
		// Reported as delay plus time, for example 0.2 + 1 = 1.2 seconds.
		return rotationInDelay + rotationInTime;
	}
	
	protected override float _GetTransOutTime()
	{
		return rotationOutDelay + rotationOutTime;
	}
}
