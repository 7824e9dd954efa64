/*
 * Alternates the attached helper's z speed between a forward and a backward value, holding each
 * phase for its set time. When a phase ends, an iTween value tween eases zSpeed to the next target
 * over easeTransitionTime, calling UpdateRotationSpeed on each step. Time runs on game delta or,
 * with ignoreTimeScale, on an IndependentTimeScale's real delta.
 */
using UnityEngine;

/// <summary>
/// Ping pongs rotation speeds between two values.  
/// </summary>
[AddComponentMenu("SYVEVO/Tilt to Live 2/Animation Helpers/Rotation Ping Pong Animation Helper")]
[RequireComponent(typeof(RotationAnimationHelper))]
public class RotationPingPongAnimationHelper : MonoBehaviour 
{

    #region inspector vars
    public iTween.EaseType easingCurveType = iTween.EaseType.easeInCubic;

    public float forwardRotationTime;
    public float forwardRotationSpeed;

    public float backwardRotationTime;
    public float backwardRotationSpeed;

    public float easeTransitionTime;

    public bool ignoreTimeScale;

    #endregion

    #region members

    private float timeLeft;

    private bool movingForward = true;

    private float targetSpeed;

    private RotationAnimationHelper _rotAnim;
    private IndependentTimeScale _timeScaler;
    #endregion

    #region unity passthroughs

    void Start()
    {
        _rotAnim = gameObject.GetComponent<RotationAnimationHelper>();

        // The first phase counts as forward and lasts forwardRotationTime, but the speed stays
        // whatever the helper had. The first switch goes to the backward speed.
        timeLeft = forwardRotationTime;

        if(ignoreTimeScale)
        {
            _timeScaler = gameObject.GetComponent<IndependentTimeScale>();
            if(_timeScaler == null)
            {
                _timeScaler = gameObject.AddComponent<IndependentTimeScale>();
            }
        }
    }


    void Update()
    {
        float delta = TimeManager.deltaTime;

        if(ignoreTimeScale)
        {
            delta = _timeScaler.realTimeDelta;
        }

        timeLeft -= delta;

        if (timeLeft <= 0)
        {
            if (movingForward)
            {
                timeLeft = backwardRotationTime;
                targetSpeed = backwardRotationSpeed;

                movingForward = false;
            }
            else
            {
                timeLeft = forwardRotationTime;
                targetSpeed = forwardRotationSpeed;

                movingForward = true;
            }

            
            // Example: with easeTransitionTime 0.5 and a switch to -90, zSpeed eases from its
            // current value to -90 over half a second while the new phase's timer is already
            // running.
            iTween.ValueTo(gameObject, iTween.Hash("from", _rotAnim.zSpeed, "to", targetSpeed, "time", easeTransitionTime,
                "easetype", easingCurveType, "onupdate", "UpdateRotationSpeed", "onupdatedtarget", gameObject, "ignoretimescale", ignoreTimeScale));
            
        }
    }

    void UpdateRotationSpeed(float val)
    {
        _rotAnim.zSpeed = val;
    }

    #endregion

}
