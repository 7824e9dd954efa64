/*
 * Plays smash and grind sounds for a smasher. Each smash posts the smash event and schedules a
 * grind 0.7 seconds later, counted down in Update.
 */
using UnityEngine;

public class SmasherAudio : MonoBehaviour
{
    public string smashEvent;
    public string grindEvent;

    private float _delay;
    private float _time;

    // Use this for initialization
    void Start ()
    {
        _delay = 0.7f;
        _time = 0f;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // A positive _time means a grind is pending; a smash during the wait restarts the 0.7 s
        // delay, so only one grind follows.
        if (_time > 0f)
        {
            _time -= TimeManager.deltaTime;
            if (_time <= 0f)
            {
                PlayGrind();
            }
        }
	}

    public void PlayGrind()
    {
	    Fabric.EventManager.Instance.PostEvent(grindEvent,Fabric.EventAction.PlaySound,gameObject);
    }

    public void StartedSmashers()
    {
        PlayGrind();
    }

    public void PlaySmash()
    {
    	Fabric.EventManager.Instance.PostEvent(smashEvent,Fabric.EventAction.PlaySound,gameObject);
        _time = _delay;
    }
}
