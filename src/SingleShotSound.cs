/*
 * Posts a Fabric event with a chosen action on demand, either at once or after a delay counted
 * down in Update. PlaySoundShot uses the configured name and delay, while PlaySoundShotWithName
 * fires a given name immediately. All posts go through _FireSound, which skips empty names.
 */
using UnityEngine;

public class SingleShotSound : MonoBehaviour
{
    public string eventName;
	public Fabric.EventAction action;
    public float delay;

    [Tooltip("enable to have sound play as soon as it is active, respecting the delay")]
    public bool resetOnEnable;

    bool _waiting;
    float _time;

	// Use this for initialization
	void Start ()
    {

    }

    void OnEnable()
    {
        // Enabling the object triggers a shot only when resetOnEnable is set.
        if (resetOnEnable)
        {
            PlaySoundShot();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (_waiting)
        {
            _time -= TimeManager.deltaTime;
            if (_time <= 0f)
            {
                _waiting = false;
                _FireSound(eventName);
            }
        }
	}

    public void PlaySoundShot()
    {
        if (delay <= 0f)
        {
            _FireSound(eventName);
        }
        else
        {
            // Calling again while waiting restarts the countdown instead of queuing a second shot.
            _time = delay;
            _waiting = true;
        }
    }

    public void PlaySoundShotWithName(string soundEvent)
    {
        _FireSound(soundEvent);
    }

    void _FireSound(string soundEvent)
    {
        if (!string.IsNullOrEmpty(soundEvent))
        {
			Fabric.EventManager.Instance.PostEvent(soundEvent, action, gameObject);
        }
    }
}
