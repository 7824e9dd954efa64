/*
 * Dips the music pitch when the player is hit and survives, then restores it. OnPlayerHit tweens
 * MusicPitch to 0.9 over 0.25 s and schedules ResetPitch 1.2 s later, which tweens it back to 1
 * over 0.5 s. Each value the tween writes goes through the property setter, which posts it to
 * Fabric.
 */
using UnityEngine;

public class WarpMusic : MonoBehaviour
{
    private float _pitch;
    public float MusicPitch
    {
        get { return _pitch; }
        // Every set posts a SetPitch event, so a running tween posts once per tween update.
        set {
            _pitch = value;
            Fabric.EventManager.Instance.PostEvent("music/set_pitch", Fabric.EventAction.SetPitch, _pitch, gameObject);
        }
    }

    // Use this for initialization
    void Start ()
    {
        _pitch = 1f;
    }

    void OnEnable()
    {
        Messenger.AddListener("playerhitAndLived", OnPlayerHit);
    }
    void OnDisable()
    {
        Messenger.RemoveListener("playerhitAndLived", OnPlayerHit);
    }

    void OnPlayerHit()
    {
        GoTweenConfig config = new GoTweenConfig();
        FloatTweenProperty tweenProp = new FloatTweenProperty("MusicPitch", 0.9f, false);
        config.addTweenProperty(tweenProp);
        GoTween tweenMain = new GoTween(this, 0.25f, config);
        Go.addTween(tweenMain);

        // Invoke works by method name, and repeated hits queue extra resets instead of replacing
        // the pending one.
        Invoke("ResetPitch", 1.2f);
    }
    void ResetPitch()
    {
        GoTweenConfig config = new GoTweenConfig();
        FloatTweenProperty tweenProp = new FloatTweenProperty("MusicPitch", 1f, false);
        config.addTweenProperty(tweenProp);
        GoTween tweenMain = new GoTween(this, 0.5f, config);
        Go.addTween(tweenMain);
    }

	// Update is called once per frame
	void Update ()
    {
	
	}
}
