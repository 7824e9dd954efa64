using UnityEngine;

/// <summary>
/// Replays the default clip after a random pause once it stops.
/// </summary>
[RequireComponent(typeof(Animation))]
public class RandomAnimationLooper : MonoBehaviour
{
    [Tooltip("Minimum time to wait before restarting the animation")]
    public float minTriggerTime;

    [Tooltip("Maximum time to wait before restarting the animation")]
    public float maxTriggerTime = 1f; //the amount of time to wait before playing again
    Animation _anim; //a pointer to the animation component sitting on this game object
    bool _primedToAnimate; //set to true after the first pass + max animation time has been passed
    float _triggerTime; //the amount of time betwen the fist play of this animation and the second

	// Use this for initialization
	void Start ()
    {
        _primedToAnimate = false;//we haven't set the trigger time yet
        _anim = GetComponent<Animation>(); //grab the component just once for reuse
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (_anim.isPlaying == false && _primedToAnimate == false)
        { //first, we need to set the trigger time
            _primedToAnimate = true;
            // Random.Range on floats includes both ends; if min exceeds max the bounds are used as
            // given.
            _triggerTime = Random.Range(minTriggerTime, maxTriggerTime);
        }

        if (_anim.isPlaying == false && _primedToAnimate == true)
        { //now we know the trigger time, so we can actually begin to animate 
            // Counts down only while the clip is idle, so the pause begins when playback ends.
            _triggerTime -= TimeManager.deltaTime; //remove a frame's worth of time

            if (_triggerTime <= 0f)
            {
                _primedToAnimate = false;
                _anim.Play(); //rerun the animation
                _triggerTime = 0f; //purely cleanup
            }
        }
	}
}
