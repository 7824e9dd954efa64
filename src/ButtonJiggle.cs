/*
 * Scales a button's target transform with GoKit tweens in response to NGUI hover and press events.
 * The scale is relative to the localScale captured the first time Start runs. Pressing tweens to
 * pressed times that base scale. Releasing returns to the hover size if the object is still
 * highlighted, otherwise to the base scale.
 */
using UnityEngine;

public class ButtonJiggle : MonoBehaviour {

    public Transform tweenTarget;
	
	public GoEaseType easingType = GoEaseType.SineInOut;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;

    Vector3 mScale;
    bool mStarted = false;
    bool mHighlighted = false;
	
	// Use this for initialization
	void Start () {
		// Start is guarded so that OnPress or OnHover can run it early without mScale being
		// recaptured later from a mid-tween scale.
		if (!mStarted) {
			mStarted = true;
			if (tweenTarget == null)tweenTarget = transform;
			mScale = tweenTarget.localScale;
		}
	}
	
	void OnEnable () {
		if (mStarted && mHighlighted) OnHover(UICamera.IsHighlighted(gameObject));
	}
	
	void OnDisable (){
	}

    void OnPress (bool isPressed)
    {
        if (enabled)
        {
            if (!mStarted) Start();
			
			Go.to( tweenTarget.gameObject.transform, duration, new GoTweenConfig()
              .scale(isPressed ? Vector3.Scale(mScale, pressed) : (UICamera.IsHighlighted(gameObject) ? Vector3.Scale(mScale, hover) : mScale), false)
			  .setEaseType(easingType));
				
        }
    }
	
	void OnHover (bool isOver)
    {
        if (enabled)
        {
            if (!mStarted) Start();
			
			Go.to( tweenTarget.gameObject.transform, duration, new GoTweenConfig()
              .scale(isOver ? Vector3.Scale(mScale, hover) : mScale, false)
			  .setEaseType(easingType));
			
            mHighlighted = isOver;
        }
    }
}
