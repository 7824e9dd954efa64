/*
 * Exits the GameScreen on the same object once delay seconds have passed, counted with an
 * IndependentTimeScale component that Start adds. It then disables itself, so ExitScreen is called
 * only once.
 */
using UnityEngine;

public class TimedDismiss : MonoBehaviour {
	
	public float delay;

    private float _timeLeft;

    private GameScreen _screen;
    private IndependentTimeScale _timeScaler;

	void Start () {
        _timeScaler = gameObject.AddComponent<IndependentTimeScale>();
        _screen = gameObject.GetComponent<GameScreen>();
        _timeLeft = delay;
	}

    void Dismiss()
    {
        _screen.ExitScreen();
        enabled = false;
    }
	
	void Update () {
        _timeLeft -= _timeScaler.realTimeDelta;

        if( _timeLeft < 0 ) Dismiss ();
	}
}
