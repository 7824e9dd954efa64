/*
 * Animates the fill amount of NGUI filled sprites on this object and its children through two
 * paused GoKit tweens on the CurrentFill property, built in Start. The in tween drives the fill to
 * fillInTo and the out tween to fillOutTo, each starting from whatever fill is current when it
 * plays. _TransitionIn and _TransitionOut restart them, and OnDestroy removes both from Go.
 */
using UnityEngine;

public class GoKitFillSpriteTransitionComponent: WidgetBaseTransition
{
    /// <summary>
    /// Left at its default of 0, the in tween empties the fill, while the out tween, with fillOutTo
    /// at 1, fills it.
    /// </summary>
    public float fillInTo;
    public float inDelay;
	public float			outDelay;
	public GoEaseType 	inCurve;
	public GoEaseType		outCurve;
	private GoTween 		_inTween;
	private GoTween 		_outTween;
    public bool timeScaleIndependent;

    public float fillOutTo = 1.0f;
    public float inTime = 1.0f;
    public float outTime = 1.0f;
    /// <summary>
    /// Setting this public field directly skips ChangeChildrenFills; only the CurrentFill setter
    /// pushes the value to the sprites.
    /// </summary>
    public float _currentFill = 1.0f;

    public float CurrentFill  // this is how everything is attached onto the components. why we need the prop in between. 
    {
        get { return _currentFill; }
        set { _currentFill = value; ChangeChildrenFills(); }
    }

    protected override void Start()
	{
        base.Start();
		BuildTweens();
	}

	void OnDestroy()
	{
		Go.removeTween(_outTween);
		Go.removeTween(_inTween);
	}

	void BuildTweens()
	{
		// IN TWEEN
		FloatTweenProperty prop1 = new FloatTweenProperty( "CurrentFill", fillInTo, false );
		GoTweenConfig cfg1 = new GoTweenConfig();
		cfg1.setDelay(inDelay);
		cfg1.startPaused();
		cfg1.setEaseType(inCurve);
		cfg1.addTweenProperty(prop1);
        if(timeScaleIndependent)
            cfg1.setUpdateType(GoUpdateType.TimeScaleIndependentUpdate);

        _inTween = new GoTween(this,inTime, cfg1);
		_inTween.autoRemoveOnComplete = false;

		// OUT TWEEN
		FloatTweenProperty prop2 = new FloatTweenProperty( "CurrentFill", fillOutTo, false );
		GoTweenConfig cfg2 = new GoTweenConfig();
		cfg2.setDelay(outDelay);
		cfg2.startPaused();
		cfg2.setEaseType(outCurve);
		cfg2.addTweenProperty(prop2);
        if(timeScaleIndependent)
            cfg2.setUpdateType(GoUpdateType.TimeScaleIndependentUpdate);

        _outTween = new GoTween(this,outTime, cfg2);
		_outTween.autoRemoveOnComplete = false;
	
		Go.addTween(_inTween);
		Go.addTween(_outTween);
		_outTween.goTo(0);
		_inTween.goTo(0);
	}

	void ChangeChildrenFills()
	{
		UIFilledSprite filledSprite = this.GetComponent<UIFilledSprite>();
		if(filledSprite != null)
		{
			filledSprite.fillAmount = _currentFill;
		}
		
		// sprite children
		UIFilledSprite[] filledSpriteChildren = this.GetComponentsInChildren<UIFilledSprite>();
		foreach(var child in filledSpriteChildren)
		{
            child.fillAmount = _currentFill;
		}
	}

	protected override void _TransitionIn()
	{
		_inTween.goToAndPlay(0.0f);
		_inTween.rewind(false);
		_inTween.play();
	}
	
	protected override void _TransitionOut()
	{
		_outTween.goToAndPlay(0);
		_outTween.rewind(false);
		_outTween.play();
	}
	
	protected override float _GetTransInTime()
	{
		// Delay plus duration, for example 0.25 + 1.0 = 1.25 seconds.
		return (inDelay+inTime);
	}
	protected override float _GetTransOutTime()
	{
		return (outDelay+outTime);
	}
}
