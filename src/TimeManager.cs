/*
 * Lazily created singleton that holds a game time scale separate from Unity's Time.timeScale.
 * deltaTime multiplies Unity's frame time by it. Pause zeroes both scales, and Unpause restores
 * the saved game scale and sets Unity's scale back to 1.
 */
using UnityEngine;

public class TimeManager {

    private static TimeManager _mgr;

    private float _gameTimeScale;
    private float _pausedTimeScale;

    public TimeManager()
    {
        _gameTimeScale = 1.0f;
    }

    public static TimeManager instance
    {
        get
        {
            if (_mgr == null)
            {
                _mgr = new TimeManager();
            }
            return _mgr;
        }
    }

    public static float deltaTime
    {
        get
        {
            return Time.deltaTime * timeScale;
        }
    }

    public static float timeScale
    { 
        get
        {
            return instance._gameTimeScale;
        }
        set
        {
            instance._gameTimeScale = value;
        }
    }

    public static bool isPaused
    {
        get
        {
            // Any scale at or below float.Epsilon counts as paused, including a FreezeFrameScript
            // freeze.
            return instance._gameTimeScale <= float.Epsilon;
        }
    }

    public static void Pause()
    {
        instance._Pause();
    }

    private void _Pause()
    {
        // Keeps the scale in effect when pausing, so Unpause restores a slowed game at its old
        // speed. A second Pause keeps the scale that the first one saved.
        if (Time.timeScale > 0.0f)
        {
            _pausedTimeScale = _gameTimeScale;
        }
        _gameTimeScale = 0.0f;
        Time.timeScale = 0.0f;
    }

    public static void Unpause()
    {
        instance._Unpause();
    }

    private void _Unpause()
    {
        _gameTimeScale = _pausedTimeScale;
        Time.timeScale = 1.0f;
    }

    public float GetGeometricScalar(float val)
    {
        float gs = Time.timeScale * timeScale;
        // Blends val toward 1 as time slows: at combined scale 1 it returns val, and at 0 it
        // returns 1. For example, val 0.2 at scale 0.5 gives 0.2 + 0.8 * 0.5 = 0.6.
        return val + (1 - val) * (1 - gs);
    }

}
