/*
 * Waits delay seconds of TimeManager time, then tweens its transform once to targetScale and to
 * targetEndPoint's position in a single tween. On completion it shakes the camera tagged UICamera
 * if one exists, spawns the optional particle prefab at the final position and tells the parent
 * screen.
 */
using UnityEngine;

public class MedalSlammerTweener : MonoBehaviour {
    public float targetScale = 0.5f;
    public Transform targetEndPoint;
    public float tweenTime;
    public GoEaseType posEase;
    public GoEaseType scaleEase;

    public float delay;

    public GameObject particlesPrefab;
    public MedalSlammerScreen parentScreen;

    float _timeLeft;
    bool _tweening = false;
    Transform _trans;

    void Start() {
        _trans = transform;
        // targetEndPoint is read when the tweens start, not here.
        _timeLeft = delay;
    }

    void Update() {
        _timeLeft -= TimeManager.deltaTime;
        // The _tweening flag limits this to one tween, even though the countdown keeps falling
        // below zero.
        if (_timeLeft <= 0f && !_tweening) {
            SetupTweens();
            _tweening = true;
        }
    }

    void SetupTweens() {
        GoTweenConfig scaleAndPosConfig = new GoTweenConfig();

        ScaleTweenProperty scaleTweenProp = new ScaleTweenProperty(new Vector3(targetScale, targetScale, targetScale), false);
        scaleTweenProp.setEaseType(scaleEase);

        // With the relative flags off, scale and position are absolute targets, and the position
        // is in world space.
        PositionTweenProperty posTweenProp = new PositionTweenProperty(targetEndPoint.position, false, false);
        posTweenProp.setEaseType(posEase);

        scaleAndPosConfig.addTweenProperty(scaleTweenProp);
        scaleAndPosConfig.addTweenProperty(posTweenProp);

        Go.addTween(new GoTween(_trans, tweenTime, scaleAndPosConfig, (AbstractGoTween abstween) => {
            GameObject cameraThing = GameObject.FindGameObjectWithTag("UICamera");
            if (cameraThing != null) {
                CameraShakeEffects shake = cameraThing.GetComponent<CameraShakeEffects>();
                shake.ShakeCamera(0.05f, 0.2f);
            }

            if (particlesPrefab != null) {
                Instantiate(particlesPrefab, _trans.position, Quaternion.identity);
            }
            
            parentScreen.FinishedTween();
        }) { autoRemoveOnComplete = true });
    }
}
