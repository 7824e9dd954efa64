/*
 * Slides this object's transform in and out with two paused GoKit tweens on its local position,
 * built in Start and replayed by _TransitionIn and _TransitionOut. The in tween is a from tween
 * that starts at positionInFrom and returns to the object's own position. The out tween moves
 * toward positionOutTo. Either vector can act as an offset instead of an absolute position through
 * inRelative or outRelative.
 */
using UnityEngine;

public class GoKitPositionTransitionComponent: WidgetBaseTransition
{
    public bool inRelative;
    public bool outRelative;
	public Vector3 	positionInFrom;
	public Vector3 	positionOutTo;
	public float 			inDelay;
	public float 			outDelay;
	public GoEaseType 		inCurve;
	public GoEaseType 		outCurve;
	private GoTween 		_inTween;
	private GoTween 		_outTween;
    public bool timeScaleIndependent;

    public float inTime = 1.0f;
    public float outTime = 1.0f;

    protected override void Start()
	{
        base.Start();
        BuildTweens();       
	}

    void BuildTweens()
    {
        // IN TWEEN
        var newInPosition = positionInFrom;

        // In relative mode the in offset is sign-flipped before it reaches the tween, so
        // positionInFrom (0, 200, 0) becomes (0, -200, 0). The out offset gets no such flip.
        if (inRelative)
            newInPosition *= -1;

        // The third argument makes the tween act on local rather than world position.
        PositionTweenProperty prop1 = new PositionTweenProperty(newInPosition, inRelative, true);
        GoTweenConfig cfg1 = new GoTweenConfig();
        cfg1.setDelay(inDelay);
        cfg1.startPaused();
        cfg1.setEaseType(inCurve);
        cfg1.addTweenProperty(prop1);
        cfg1.setIsFrom();
        if (timeScaleIndependent)
            cfg1.setUpdateType(GoUpdateType.TimeScaleIndependentUpdate);

        // These tweens target the transform itself, so no property on this component sits between
        // the tween and the object.
        _inTween = new GoTween(gameObject.transform, inTime, cfg1);
        _inTween.autoRemoveOnComplete = false;

        // OUT TWEEN
        var newOutPosition = positionOutTo;

        PositionTweenProperty prop2 = new PositionTweenProperty(newOutPosition, outRelative, true);
        GoTweenConfig cfg2 = new GoTweenConfig();
        cfg2.setDelay(outDelay);
        cfg2.startPaused();
        cfg2.setEaseType(outCurve);
        cfg2.addTweenProperty(prop2);
        if (timeScaleIndependent)
            cfg2.setUpdateType(GoUpdateType.TimeScaleIndependentUpdate);

        _outTween = new GoTween(gameObject.transform, outTime, cfg2);
        _outTween.autoRemoveOnComplete = false;

        Go.addTween(_inTween);
        Go.addTween(_outTween);
        _outTween.goTo(0);
        _inTween.goTo(0);
    }

	void OnDestroy()
	{
		Go.removeTween(_outTween);
		Go.removeTween(_inTween);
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
		// Delay plus duration, for example 0.5 + 1.0 = 1.5 seconds.
		return (inDelay+inTime);
	}
	protected override float _GetTransOutTime()
	{
		return (outDelay+outTime);
	}
}
