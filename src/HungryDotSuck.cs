/*
 * Moves the object along the line to its parent's origin once StartSuck is called, and does
 * nothing before that. Initialize records the starting local position as a unit direction and a
 * distance, then starts a GoTween that drives ShrinkTweener from 0 to 1. Each Update passes that
 * value through suckCurve and places the object at that fraction of the recorded distance.
 * Re-enabling clears the recorded state, so the next StartSuck records the position again.
 */
using UnityEngine;

public class HungryDotSuck : MonoBehaviour {

    public AnimationCurve suckCurve;
    public float maxRadius = 1.0f;
    
    private bool _initialized = false;
    private Vector3 _origPos;
    private Vector3 _origDirection;
    private float _origDistance;
    private GoTween _shrinkTween;
    private float _shrinkTweener = 0;
    /// <summary>
    /// The tween writes this property by its name string, so renaming it stops the motion.
    /// </summary>
    public float ShrinkTweener
    {
        get { return _shrinkTweener; }
        set { _shrinkTweener = value; }
    }


    void OnEnable()
    {
        // Without this reset, a later StartSuck would keep the old start position and would not
        // start a new tween.
        _initialized = false;
    }

    void OnDisable()
    {
        if (_shrinkTween != null) Go.removeTween(_shrinkTween);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawWireSphere(this.gameObject.transform.position, maxRadius);
    }

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        if (_initialized)
        {
            UpdateDistance(_shrinkTweener);
        }
	}

    void Initialize()
    {
        _origPos = this.gameObject.transform.localPosition;
        _initialized = true;

        // Example: a start of (3,4,0) gives distance 5 and direction (0.6,0.8,0).
        _origDirection = _origPos;
        _origDistance = _origDirection.magnitude;
        _origDirection.Normalize();

        _shrinkTweener = 0.0f;
        float t = Mathf.Clamp01(_origDistance / maxRadius);

        //do tween
        FloatTweenProperty tweenProperty = new FloatTweenProperty("ShrinkTweener", 1.0f);
        var config = new GoTweenConfig();
        config.addTweenProperty(tweenProperty);
        config.setEaseType(GoEaseType.Linear);
        config.setDelay(0.05f);
        // The tween runs 0.79 seconds after the 0.05-second delay.
        _shrinkTween = new GoTween(this, 0.79f, config);
        _shrinkTween.autoRemoveOnComplete = false;
        Go.addTween(_shrinkTween);
    }

    public void UpdateDistance(float val)
    {
        // With a curve value of 0.5, the example start position goes to (1.5,2,0).
        float t = suckCurve.Evaluate(val);
        float dist = _origDistance * t;
        this.gameObject.transform.localPosition = _origDirection * dist;
    }

    public void StartSuck()
    {
        if(!_initialized) Initialize();
    }
}
