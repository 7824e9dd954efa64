/*
 * Pooled target marker that replays the same appearance animation every time it is enabled. It
 * starts at scale 2, then rotates to 180 degrees on z and shrinks to 0.85 over 0.5 seconds with
 * cubic-out easing. The tween is built once, added to Go on enable and removed on disable.
 */
using UnityEngine;

public class MarkerTargetHighlight : MonoBehaviour {

    GoTween _appearanceTween;

	// Use this for initialization
	void Start () {

	}

    void OnEnable()
    {
        if(_appearanceTween == null)
        {
            CreateAppearanceTween();
        }

        // The scale is reset before rewinding, so each replay starts large again.
        transform.localScale = Vector3.one * 2.0f;

        Go.addTween(_appearanceTween);
        _appearanceTween.rewind();
        _appearanceTween.play();
    }

    void OnDisable()
    {
        if(_appearanceTween != null)
        {
            Go.removeTween(_appearanceTween);
        }
    }

    void CreateAppearanceTween()
    {
        Vector3 endRotation = new Vector3(0, 0, 180);    
        RotationTweenProperty rotationTweenProperty = new RotationTweenProperty(endRotation, false, false);

        Vector3 endScale = new Vector3(0.85f, 0.85f, 1.0f);
        ScaleTweenProperty scaleTweenProperty = new ScaleTweenProperty(endScale, false);

        var goConfig = new GoTweenConfig();
        goConfig.addTweenProperty(rotationTweenProperty);
        goConfig.addTweenProperty(scaleTweenProperty);
        goConfig.setEaseType(GoEaseType.CubicOut);

        _appearanceTween = new GoTween(gameObject.transform, 0.5f, goConfig);
        // Auto-removal is off, so the same tween object survives completion and can be added again
        // on the next enable.
        _appearanceTween.autoRemoveOnComplete = false;
    }

    public static GameObject CreateMarkTarget(Vector3 position)
    {
        GameObject markTargetObj = ObjectPool.instance.GetObjectForType("Marker Target", false);
        // Only the position is set here. The caller parents the marker to its enemy.
        markTargetObj.transform.position = position;
        return markTargetObj;
    }
	
}
