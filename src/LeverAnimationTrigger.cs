using UnityEngine;
using UnityEngine.EventSystems;
using Fabric;

/// <summary>
/// Drives a clip's playback speed from player presence: entering eases the speed toward
/// forwardSpeed, leaving eases it toward backwardSpeed, and Update watches normalizedTime to stop
/// the crank sounds at either end.
/// </summary>
public class LeverAnimationTrigger : MonoBehaviour {

    /// <summary>
    /// The animation component that houses the animation clip you wish to control
    /// </summary>
    [Tooltip("Animation component that houses the animation clip you wish to control")][Header("Required Settings")]
    public Animation animationComponent;

    /// <summary>
    /// The name of the animation clip that houses the transform animation
    /// </summary>
    [Tooltip("The name of the animation clip this lever will control. NOTE: Case Sensitive")]
    public string animationClipName; //needs to be same as the name in the animation clip
    //Note: case sensitive

    /// <summary>
    /// The speed the animation will play at when this doors logic dictates that it should be opening
    /// </summary>
    [Range(0, 2)]
    [Tooltip("Speed at which clip plays foward when switch is ON. 1 = Normal speed.")]
    public float forwardSpeed = .25f;

    /// <summary>
    /// The speed the animation will play at when this doors logic dictates that it should be closing
    /// </summary>
    [Range(-2, 0)]
    [Tooltip("Speed at which clip plays BACKWARDS when switch is OFF.  -1 = Normal reverse speed. 0 = stops")]
    public float backwardSpeed = -.25f; //should be the exact same as Speed, except negative

    /// <summary>
    /// Seconds for the tween that moves CurrentSpeed to forwardSpeed; the tween starts from
    /// whatever speed is current, so a lever caught mid-close reverses smoothly.
    /// </summary>
    [Space(20)]
    [Tooltip("Time to transition from door at rest/closing to opening animation speed")]
    [Header("Easing Settings")]
    public float easeTimeForOpen = .75f;

    /// <summary>
    /// The easing type that will be applied when transitiononing from closing speed to opening speed
    /// </summary>
    [Tooltip("ease curve to use when transitioning to opening animation speed")]
    public GoEaseType easeTypeForOpen = GoEaseType.SineInOut;

    /// <summary>
    /// the amount of time that it will take to transition the current animation speed
    /// from the forward speed to the backward speed (opening to closing)
    /// </summary>
    [Tooltip("time to transition from door opening to closing animation speed")]
    public float easeTimeForClose = .75f;

    /// <summary>
    /// The easing type that will be applied when transitiononing from opening speed to closing speed
    /// </summary>
    [Tooltip("ease curve to use when transitioning to closing animation speed")]
    public GoEaseType easeTypeForClose = GoEaseType.SineInOut;
    
    /// <summary>
    /// Fabric event names posted on this game object; each must match an event defined in the audio
    /// setup.
    /// </summary>
    private string _crankUpSound = "mines/crankup";
    private string _crankUpStartSound = "mines/crankupstart";
    private string _switchHit = "boss/switch_hit";
    private string _switchRelease = "boss/switch_hit_up";
    private string _crankDownSound = "mines/crankdown";
    private string _crankDownStop = "lockdown/smasherthud";

    float _currentSpeed;

    /// <summary>
    /// The current speed of this transform animation
    /// </summary>
    public float CurrentSpeed
    {
        // Go.to tweens this property by name through reflection, so renaming CurrentSpeed breaks
        // both tweens silently.
        get { return _currentSpeed; }
        set
        {
            _currentSpeed = value;
        }
    }

    //the easing manager will be handling the changes in the current animation speed
    //so here we are just ensuring that the correct animation state will always receive the 
    //current animation speed

    /// <summary>
    /// the state that the transform animation is currently in
    /// </summary>
    enum LeverState { Open, Opening, Closed, Closing }

    /// <summary>
    /// Cached once in Start; Update writes CurrentSpeed into it every frame, so the tween never
    /// touches the clip directly.
    /// </summary>
    AnimationState _state; //used to retrieve speed and time associated wit an animation
    bool _loopsOrPingPongs; //determines if animation can be played in reverse by setting 
    LeverState _currentState;

    void Start()
    {        
        _currentState = LeverState.Closed;

        // Throws here if animationClipName does not match a clip on animationComponent exactly,
        // case included.
        _state = animationComponent[animationClipName]; //give us the animation state pointer for this animation
        _currentSpeed = 0f;

        AnimationClip clip = animationComponent.GetClip(animationClipName); //get a pointer to the animation

        // Looping clips wrap their time, so the clamping and end checks below are skipped for
        // them.
        if (clip.wrapMode == WrapMode.Loop || clip.wrapMode == WrapMode.PingPong)
        { //if the animation is one of these times, we can play it in reverse with no adjustments
            _loopsOrPingPongs = true;
        }
        else if (clip.wrapMode != WrapMode.ClampForever)
        { //otherwise, make sure the animation is set to be clamped
            // ClampForever keeps the state alive past its end so it can be played backwards; other
            // modes would stop and reset it.
            clip.wrapMode = WrapMode.ClampForever;
        }
    }

    void Update()
    {
        // Pushed every frame because the tween only changes the float, not the animation state.
        _state.speed = CurrentSpeed; //ensure the animation state gets the current speed

        if (_currentState == LeverState.Opening)
        {
            // 0.99 rather than 1 because a forward speed that eases down may never reach exactly
            // 1.
            if (!animationComponent.isPlaying || _state.normalizedTime >= .99f)
            {
                _currentState = LeverState.Open;

                StopCrankUp();
                EventManager.Instance.PostEvent(_crankDownStop, EventAction.PlaySound, gameObject);
            }
        }


        // Reaching 0 while closing ends the backwards play; the thud reuses the same stop sound as
        // fully opening.
        if (_state.normalizedTime <= 0f && _currentState == LeverState.Closing)
        {

            _currentState = LeverState.Closed;

            StopCrankDown();
            EventManager.Instance.PostEvent(_crankDownStop, EventAction.PlaySound, gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Play only when stopped, so re-entering mid-motion keeps the current time instead of
            // rewinding.
            if (!animationComponent.isPlaying) animationComponent.Play(animationClipName);

            // A clamped clip played backwards can drift below 0; snapping to 0 with zero speed
            // makes the forward ease start from rest.
            if (_state.normalizedTime < 0f && _loopsOrPingPongs == false)
            { //needed if the transform takes an extremely long time to start the animation
                _state.normalizedTime = 0f;
                _state.speed = 0f;
                CurrentSpeed = 0f;
            }

            //calling this will override any current speed easing that is happening
            Go.to(this, easeTimeForOpen, new GoTweenConfig().floatProp("CurrentSpeed", forwardSpeed, false).setEaseType(easeTypeForOpen));
            // Crank-up is paused rather than stopped when it ends, so it resumes from the same
            // point next time.
            PlayCrankUp();
            _currentState = LeverState.Opening;
        }


    }

    void PlayCrankDown()
    {
        // Plays fresh if not running, otherwise unpauses, so repeated calls never stack copies.
        if (!EventManager.Instance.IsEventActive(_crankDownSound,gameObject))
        {
            EventManager.Instance.PostEvent(_crankDownSound, EventAction.PlaySound, gameObject);
        }
        else
        {
            EventManager.Instance.PostEvent(_crankDownSound, EventAction.UnpauseSound, gameObject);
        }
    }

    void PlayCrankUp()
    {
        if (!EventManager.Instance.IsEventActive(_crankUpSound,gameObject))
        {
            EventManager.Instance.PostEvent(_crankUpSound, EventAction.PlaySound, gameObject);
        }
        else
        {
            EventManager.Instance.PostEvent(_crankUpSound, EventAction.UnpauseSound, gameObject);
        }

        EventManager.Instance.PostEvent(_switchHit, EventAction.PlaySound, gameObject);
    }

    void StopCrankUp()
    {
        EventManager.Instance.PostEvent(_crankUpSound, EventAction.PauseSound, gameObject);
    }

    void StopCrankDown()
    {
        EventManager.Instance.PostEvent(_crankDownSound, EventAction.StopSound, gameObject);
    }


    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Mirror of the enter case: time past 1 is clamped so the backward ease starts from
            // the fully open pose.
            if (_state.normalizedTime > 1f && _loopsOrPingPongs == false)
            { //needed if the transform takes an extremely long time to start the animation
                _state.normalizedTime = 1f;
                _state.speed = 0f;
                CurrentSpeed = 0f;
            }

            //calling this will override any current speed easing that is happening
            Go.to(this, easeTimeForClose, new GoTweenConfig().floatProp("CurrentSpeed", backwardSpeed, false).setEaseType(easeTypeForClose));
            StopCrankUp();
            PlayCrankDown();
            EventManager.Instance.PostEvent(_switchRelease, EventAction.PlaySound, gameObject);
            _currentState = LeverState.Closing;
        }
        
    }

}
