/*
 * Fades NGUI sprites and labels and 2D Toolkit sprites on this object and its children in and out
 * by tweening one color value with GoKit and pushing each new value to every matching renderer.
 * Start builds two paused tweens: an in tween that plays from inFrom back to the current color,
 * and an out tween that plays toward outTo. _TransitionIn and _TransitionOut restart one of them,
 * and OnDestroy removes both from Go.
 */
using UnityEngine;

public class GoKitColorUISpriteTransitionComponent: WidgetBaseTransition
{
	public float 			inDelay;
	public float 			outDelay;
	public GoEaseType 		inCurve;
	public GoEaseType 		outCurve;
	private GoTween 		_inTween;
	private GoTween 		_outTween;
    public bool timeScaleIndependent;
    public bool alphaOnly;

    public Color inFrom = Color.white;
	public Color outTo = Color.white;  
	public float inTime = 1.0f;
	public float outTime = 1.0f;
	public Color currentColor = Color.white;

	/// <summary>
	/// Both tweens find this property by the name "CurrentColor", so renaming it breaks the
	/// transitions. Writing the public currentColor field directly changes nothing on screen until
	/// this setter runs.
	/// </summary>
	public Color CurrentColor
	{
		get{return currentColor;}
		set{
			currentColor = value;
		    ChangeChildrenColors();
		}
	}

	protected override void Start()
	{
		base.Start();
		BuildTweens();
	}

    void BuildTweens()
	{
		// IN TWEEN
        ColorTweenProperty prop1 = new ColorTweenProperty("CurrentColor", inFrom, false);
		GoTweenConfig cfg1 = new GoTweenConfig();
		cfg1.setDelay(inDelay);
		cfg1.startPaused();
		cfg1.setEaseType(inCurve);
		cfg1.addTweenProperty(prop1);
		// setIsFrom makes inFrom the starting color, and the tween ends at the color the widgets
		// already have.
		cfg1.setIsFrom();
        if(timeScaleIndependent)
            cfg1.setUpdateType(GoUpdateType.TimeScaleIndependentUpdate);

        _inTween = new GoTween(this, inTime, cfg1);
		_inTween.autoRemoveOnComplete = false;

        // OUT TWEEN
        ColorTweenProperty prop2 = new ColorTweenProperty("CurrentColor", outTo, false);
		GoTweenConfig cfg2 = new GoTweenConfig();
		cfg2.setDelay(outDelay);
		cfg2.startPaused();
		cfg2.setEaseType(outCurve);
		cfg2.addTweenProperty(prop2);
        if(timeScaleIndependent)
            cfg2.setUpdateType(GoUpdateType.TimeScaleIndependentUpdate);

        _outTween = new GoTween(this, outTime, cfg2);
		_outTween.autoRemoveOnComplete = false;
	
		Go.addTween(_inTween);
		Go.addTween(_outTween);
		// Both tweens are registered with Go and parked at time 0 while paused. The in tween is
		// parked last, after the out tween.
		_outTween.goTo(0);
		_inTween.goTo(0);
	}

	void ChangeChildrenColors()
	{
		//Main sprite
		UISprite mySprite =  this.gameObject.GetComponent<UISprite>();
		if(mySprite != null)
		{
		    mySprite.color = SetColorHelper(mySprite.color);
		}
		
		// sprite children
		UISprite[] mySpriteChildren = this.gameObject.GetComponentsInChildren<UISprite>();
		// GetComponentsInChildren skips inactive objects by default, so children that are disabled
		// during a tween step keep their old color.
		foreach(var child in mySpriteChildren)
		{
            child.color = SetColorHelper(child.color);
		}
		
        //Main Label
        UILabel myLabel = this.gameObject.GetComponent<UILabel>();
        if(myLabel != null)
        {
            myLabel.color = SetColorHelper(myLabel.color);
        }

        // Label children
        UILabel[] myLabelChildren = this.gameObject.GetComponentsInChildren<UILabel>();
        foreach(var child in myLabelChildren)
        {
            child.color = SetColorHelper(child.color);
        }

        // 2DToolkit
        tk2dSprite myTKSprite = this.gameObject.GetComponent<tk2dSprite>();	
		if(myTKSprite != null)
		{
		    myTKSprite.color = SetColorHelper(myTKSprite.color);
		}

        tk2dSprite[] myTKSpriteChildren = this.gameObject.GetComponentsInChildren<tk2dSprite>();
        foreach (var child in myTKSpriteChildren)
        {
            child.color = SetColorHelper(child.color);
        }

    }

    /// <summary>
    /// With alphaOnly, each renderer keeps its own RGB and takes only the tweened alpha. For
    /// example, a child at (1,0,0,1) with currentColor (0,0,1,0.25) becomes (1,0,0,0.25); without
    /// alphaOnly it becomes (0,0,1,0.25).
    /// </summary>
    private Color SetColorHelper(Color origColor)
    {
        if (alphaOnly)
        {
            origColor.a = currentColor.a;
            return origColor;
        }
        else
            return currentColor;
    }

    /// <summary>
    /// Applies the same alphaOnly rule as SetColorHelper, but to inFrom instead of the current
    /// tweened color.
    /// </summary>
    public Color GetStartingColor(Color origColor)
    {
        if (alphaOnly)
        {
            origColor.a = inFrom.a;
            return origColor;
        }
        else
            return inFrom;
    }


    void OnDestroy()
	{
		Go.removeTween(_outTween);
		Go.removeTween(_inTween);
	}
	
	protected override void _TransitionIn()
	{
		_inTween.goToAndPlay(0.0f);
		// Rewinding with false keeps the configured inDelay, so each replay waits again before the
		// color changes.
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
		// Reports the full length, delay included. For example, inDelay 0.5 and inTime 1.0 give
		// 1.5 seconds.
		return (inDelay+inTime);
	}
	protected override float _GetTransOutTime()
	{
		return (outDelay+outTime);
	}
}
