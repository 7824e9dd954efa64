/*
 * Drives a widget's in and out transitions from optional position and scale tweens, a panel alpha
 * fade, or a canned animation clip. TransitionIn and TransitionOut only raise flags, and
 * TransitionIn also snaps to the start position and scale. The next Update consumes each flag and
 * launches the iTween tweens. Their onstart and onupdate callbacks are named as strings and reach
 * the private methods below by message. Positions are local.
 */
using UnityEngine;

public class WidgetTransition : MonoBehaviour
{
	public float positionInTime = 1;
	public iTween.EaseType positionInEaseType = iTween.EaseType.easeOutCubic;
	public bool transInPositionEnabled = false;
	public float positionInDelay;
	public Vector3 transInStartPosition = new Vector3();
	public Vector3 transInEndPosition = new Vector3();
	
	public float positionOutTime = 1;
	public iTween.EaseType positionOutEaseType = iTween.EaseType.easeOutCubic;
	public bool transOutPositionEnabled = false;
	public float positionOutDelay;
	public Vector3 transOutStartPosition = new Vector3();
	public Vector3 transOutEndPosition = new Vector3();	
	
	public float scaleInTime = 1;
	public Vector3 transInStartScale = Vector3.one;
	public Vector3 transInEndScale = Vector3.one;
	public iTween.EaseType scaleInEaseType = iTween.EaseType.easeOutCubic;
	public bool transInScaleEnabled = false;	
	public bool initializeAtStartScale;
	public float scaleInDelay;
	
	public float scaleOutTime = 1;
	public Vector3 transOutStartScale = Vector3.one;
	public Vector3 transOutEndScale = Vector3.one;
	public iTween.EaseType scaleOutEaseType = iTween.EaseType.easeOutCubic;		
	public bool transOutScaleEnabled = false;			
	public float scaleOutDelay;
	
	public float rotationInTime = 1;
	public iTween.EaseType rotationInEaseType = iTween.EaseType.easeOutCubic;
	public bool transInRotationEnabled = false;					
	public float rotationInDelay;
	public float transInStartRotation;
	public float transInEndRotation;
	
	public float rotationOutTime = 1;
	public iTween.EaseType rotationOutEaseType = iTween.EaseType.easeOutCubic;		
	public bool transOutRotationEnabled = false;					
	public float rotationOutDelay;	
	public float transOutStartRotation;
	public float transOutEndRotation;
	
	public float alphaInTime = 1.0f;
	public bool transInAlphaEnabled;
	public float alphaInDelay;
	public float alphaInStart = 1.0f;
	public float alphaInEnd = 1.0f;
	
	public float alphaOutTime = 1.0f;
	public bool transOutAlphaEnabled;
	public float alphaOutDelay;
	public float alphaOutStart = 1.0f;
	public float alphaOutEnd = 1.0f;
	
	/// <summary>
	/// A canned clip replaces the position and scale tweens for that direction, but the alpha fade
	/// still runs.
	/// </summary>
	public bool useCannedTransitionInAnimation;
	public bool useCannedTransitionOutAnimation;
	public AnimationClip transInAnim;
	public AnimationClip transOutAnim;
	
	private Animation transCannedAnimation;
	
	/// <summary>
	/// Requests wait here for the next Update, and each flag is cleared before its transition
	/// starts so it runs once.
	/// </summary>
	private bool _transitioningIn;
	private bool _transitioningOut;
	
	// PRIVATE:		
	private UIPanel _alphaPanel;
	
	// Use this for initialization
	void Start ()
	{
		transCannedAnimation = gameObject.animation;
		// The panel is looked up only here, so the alpha flags must be set before Start for
		// UpdateAlpha to have a panel.
		if (transInAlphaEnabled || transOutAlphaEnabled)
		{
			_alphaPanel = gameObject.GetComponent<UIPanel>();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_transitioningIn)
		{
			// If both are requested in one frame, the in transition starts first and the out
			// tweens are added after it.
			_transitioningIn = false;
			_TransitionIn();
		}
		if (_transitioningOut)
		{
			_transitioningOut = false;
			_TransitionOut();
		}
	}
	
	public void TransitionIn()
	{
		_transitioningIn = true;
		// Snapping now, a frame before the tweens start, keeps the widget from showing at its old
		// position or scale.
		if (transInPositionEnabled)
		{
			gameObject.transform.localPosition = transInStartPosition;
		}
		if (transInScaleEnabled && initializeAtStartScale)
		{
			gameObject.transform.localScale = transInStartScale;
		}
	}
	
	private void _TransitionIn()
	{
		if (useCannedTransitionInAnimation)
		{
			// Plays the clip by name, so transInAnim must also be a clip of the object's Animation
			// component.
			transCannedAnimation.Play(transInAnim.name);
		}
		else
		{
			if (transInPositionEnabled)
			{
				// The start position is set here and again by OnStartPositionIn once
				// positionInDelay ends, so the widget waits at the start during the delay.
				gameObject.transform.localPosition = transInStartPosition;
				iTween.MoveTo(gameObject, iTween.Hash("position", transInEndPosition, "isLocal", true, "easetype", positionInEaseType, 
									"time", positionInTime, "delay", positionInDelay, "onstart", "OnStartPositionIn", "onstarttarget", gameObject));
			}
			if (transInScaleEnabled)
			{
				// Without initializeAtStartScale the widget keeps its current scale through
				// scaleInDelay, then OnStartScaleIn jumps it to transInStartScale.
				if (initializeAtStartScale)
				{
					gameObject.transform.localScale = transInStartScale;
				}
				iTween.ScaleTo(gameObject, iTween.Hash("scale", transInEndScale, "easetype", scaleInEaseType, "time", scaleInTime, "delay", scaleInDelay, "onstart", "OnStartScaleIn", "onstarttarget", gameObject));
			}
			if (transInRotationEnabled)
			{
			}
		}
		
		if (transInAlphaEnabled)
		{
			// The fade has no onstart snap, so the panel keeps its current alpha during
			// alphaInDelay; with start 0 and end 1, it fades in only after the delay.
			iTween.ValueTo(gameObject, iTween.Hash("from", alphaInStart, "to", alphaInEnd, "time", alphaInTime, "delay", alphaInDelay, "onupdate", "UpdateAlpha", "onupdatetarget", gameObject));
		}
	}
	
	public void TransitionOut()
	{
		// Unlike TransitionIn, nothing is snapped now; the out start values are applied by the
		// onstart callbacks after each delay.
		_transitioningOut = true;
	}
	
	private void _TransitionOut()
	{
		if (useCannedTransitionOutAnimation)
		{
			transCannedAnimation.Play(transOutAnim.name);
		}
		else
		{
			if (transOutPositionEnabled)
			{
				iTween.MoveTo(gameObject,iTween.Hash("position", transOutEndPosition, "isLocal", true, "easetype", positionOutEaseType, 
				              "time", positionOutTime, "delay", positionOutDelay, "onstart", "OnStartPositionOut", "onstarttarget", gameObject));
			}
			if (transOutScaleEnabled)
			{
				iTween.ScaleTo(gameObject,iTween.Hash("scale", transOutEndScale, "easetype",  scaleOutEaseType, "time", scaleOutTime, 
				               "delay", scaleOutDelay, "onstart", "OnStartScaleOut", "onstarttarget", gameObject));
			}
			if (transOutRotationEnabled)
			{
			}	
		}
		
		if (transOutAlphaEnabled)
		{
			iTween.ValueTo(gameObject, iTween.Hash("from", alphaOutStart, "to", alphaOutEnd, "time", alphaOutTime, 
			                                       "delay", alphaOutDelay, "onupdate", "UpdateAlpha", "onupdatetarget", gameObject));
		}
	}
	
	/// <summary>
	/// Called by iTween's ValueTo every frame with the interpolated alpha.
	/// </summary>
	private void UpdateAlpha(float val)
	{
		_alphaPanel.alpha = val;
	}
	
	private void OnStartScaleIn()
	{
		gameObject.transform.localScale = transInStartScale;
	}
	
	private void OnStartPositionIn()
	{
		gameObject.transform.localPosition = transInStartPosition;
	}
	
	private void OnStartRotationIn()
	{
	}
	
	private void OnStartScaleOut()
	{
		gameObject.transform.localScale = transOutStartScale;
	}
	
	private void OnStartPositionOut()
	{
		gameObject.transform.localPosition = transOutStartPosition;
	}
	
	private void OnStartRotationOut()
	{
	}
}
