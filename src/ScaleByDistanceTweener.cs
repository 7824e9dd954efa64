/*
 * Each frame maps the distance tweener's tweenedValue to a uniform X and Y scale between maxScale
 * and minScale, using the chosen GoKit ease.
 */
using UnityEngine;
using System;


public class ScaleByDistanceTweener : MonoBehaviour {
    [Tooltip("if tweener is left null, automatically uses the one on this game object. if still null looks up parent chain")]
    public DistanceTweener tweener;
    public float minScale;
    public float maxScale = 1f;
    public GoEaseType easingType;

    Transform _trans;
    Func<float, float, float, float, float> _easeFunction;

    void Start() {
        if (tweener == null) {
            tweener = NGUITools.FindInParents<DistanceTweener>(gameObject);
        }

        _trans = transform;

        _easeFunction = GoTweenUtils.easeFunctionForType(easingType);
    }

    void Update() {
        float tweenedValue = tweener.tweenedValue;
        float scale = Mathf.Lerp(maxScale, minScale, tweenedValue);
        // The ease runs from maxScale at a tweenedValue of 0 to minScale at 1; with linear easing,
        // maxScale 1, minScale 0.5 and a value of 0.5 give 0.75.
        scale = _easeFunction(tweenedValue, maxScale, minScale - maxScale, 1f);
                
        _trans.localScale = new Vector3(scale, scale, 1f);
    }
}
