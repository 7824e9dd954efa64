/*
 * Slides a widget between configured local positions with iTween.MoveTo, ignoring time scale.
 * Entering snaps to transInStartPosition in the start hook and again in the deferred call. The
 * onstart callback snaps it once more when the delay ends, and the widget then moves to
 * transInEndPosition.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/UI/PositionTransition")]
public class WidgetPositionTransition : WidgetBaseTransition
{	
	public float positionInTime = 1.0f;
	public float positionInDelay;
	public iTween.EaseType positionInEaseType = iTween.EaseType.easeOutCubic;
	public Vector3 transInStartPosition;
	public Vector3 transInEndPosition;
	
	public float positionOutTime = 1.0f;
	public float positionOutDelay;
	public iTween.EaseType positionOutEaseType = iTween.EaseType.easeOutCubic;
	public Vector3 transOutStartPosition;
	public Vector3 transOutEndPosition;
	
	protected override void Start()
	{
		base.Start();
	}
	
	protected override void OnTransitionInStart()
	{
		this.gameObject.transform.localPosition = this.transInStartPosition;
	}
	
	protected override void _TransitionIn()
	{
		base.gameObject.transform.localPosition = transInStartPosition;
		
		// Because onstart fires after positionInDelay, the move always begins exactly from
		// transInStartPosition.
		iTween.MoveTo(base.gameObject, iTween.Hash(
                      "position", transInEndPosition,
                      "isLocal", true,
                      "easetype", positionInEaseType,
                      "time", positionInTime,
                      "delay", positionInDelay,
                      "onstart", "OnStartPositionIn",
                      "onstarttarget", base.gameObject, "ignoretimescale", true));
	}
	
	protected override void _TransitionOut()
	{
		// No position is set before this tween, so during positionOutDelay the widget holds its
		// current position until OnStartPositionOut snaps it to transOutStartPosition.
		iTween.MoveTo(base.gameObject, iTween.Hash(
                      "position", transOutEndPosition,
                      "isLocal", true,
                      "easetype", positionOutEaseType,
                      "time", positionOutTime,
                      "delay", positionOutDelay,
                      "onstart", "OnStartPositionOut",
                      "onstarttarget", base.gameObject, "ignoretimescale", true));
	}
	
	private void OnStartPositionIn()
	{
		this.gameObject.transform.localPosition = transInStartPosition;
	}
	
	private void OnStartPositionOut()
	{
		this.gameObject.transform.localPosition = transOutStartPosition;
	}
	
	protected override float _GetTransInTime()
	{
		// Example: positionInDelay 0.5 and positionInTime 1 report 1.5 seconds, which GameScreen
		// waits before marking the screen Active.
		return positionInDelay + positionInTime;
	}
	
	protected override float _GetTransOutTime()
	{
		return positionOutDelay + positionOutTime;
	}
}
