/*
 * Plays clips on the object's legacy Animation component. The in clip starts at once in
 * OnTransitionInStart, and the out clip starts in the deferred _TransitionOut. Each clip's length
 * is reported as its duration.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/UI/CannedTransition")]
public class WidgetCannedTransition : WidgetBaseTransition
{
	public AnimationClip transInAnim;
	public AnimationClip transOutAnim;
	
	private Animation transCannedAnimation;
	
	protected override void Start()
	{
		base.Start();

		transCannedAnimation = base.gameObject.animation;
	}
	
	protected override void OnTransitionInStart()
	{
		// Fetched again in case TransitionIn arrives before Start has run.
		if( transCannedAnimation == null )
			transCannedAnimation = base.gameObject.animation;
		
		transCannedAnimation.Play(transInAnim.name);
	}
	
	protected override void _TransitionIn()
	{
	}
	
	protected override void _TransitionOut()
	{
		transCannedAnimation.Play(transOutAnim.name);
	}
	
	protected override float _GetTransInTime()
	{
		return transInAnim.length;
	}
	
	protected override float _GetTransOutTime()
	{
		return transOutAnim.length;
	}
}
