/*
 * Fades a widget by tweening, with iTween, the alpha of the UIPanel on the same object.
 * OnTransitionInStart sets the in-start alpha at once, before the base class's next Update starts
 * the in tween. Both tweens call UpdateAlpha on each step and ignore time scale. Each reported
 * duration is delay plus tween time, which GameScreen uses as its countdown.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/UI/AlphaTransition")]
public class WidgetAlphaTransition : WidgetBaseTransition
{	
	public float alphaInTime = 1.0f;
	public float alphaInDelay;
	/// <summary>
	/// The start and end alphas both default to 1, so there is no visible fade until they are
	/// configured.
	/// </summary>
	public float alphaInStart = 1.0f;
	public float alphaInEnd = 1.0f;
	
	public float alphaOutTime = 1.0f;
	public float alphaOutDelay;
	public float alphaOutStart = 1.0f;
	public float alphaOutEnd = 1.0f;
	
	private UIPanel _alphaPanel;
	
	protected override void Start()
	{
		base.Start();
        
		if( transitionInEnabled || transitionOutEnabled ){
            _alphaPanel = base.gameObject.GetComponent<UIPanel>();
        }
	}
	
	protected override void OnTransitionInStart()
	{
		// The panel may still be unset if TransitionIn arrives before Start has run.
		if( _alphaPanel == null )
			if( transitionInEnabled || transitionOutEnabled ) {
                _alphaPanel = base.gameObject.GetComponent<UIPanel>();
            }

		UpdateAlpha(alphaInStart);
	}
	
	protected override void _TransitionIn()
	{
        iTween.ValueTo(base.gameObject, iTween.Hash(
                      "from", alphaInStart,
                      "to", alphaInEnd,
                      "time", alphaInTime,
                      "delay", alphaInDelay,
                      "onupdate", "UpdateAlpha",
                      "onupdatetarget", base.gameObject, "ignoretimescale", true));
	}
	
	protected override void _TransitionOut()
	{	
        iTween.ValueTo(base.gameObject, iTween.Hash(
                      "from", alphaOutStart,
                      "to", alphaOutEnd,
                      "time", alphaOutTime,
                      "delay", alphaOutDelay,
                      "onupdate", "UpdateAlpha",
                      "onupdatetarget", base.gameObject, "ignoretimescale", true));
		
	}
	
	private void UpdateAlpha(float val)
	{
        _alphaPanel.alpha = val;
	}
	
	protected override float _GetTransInTime()
	{
        // Example: alphaInDelay 0.25 and alphaInTime 1 report 1.25 seconds.
        return alphaInDelay + alphaInTime;
	}
	
	protected override float _GetTransOutTime()
	{
		return alphaOutDelay + alphaOutTime;
	}
}
