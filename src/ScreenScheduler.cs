/*
 * Delays showing a screen. The constructor deactivates it at once. Each Update call subtracts
 * ScreenManager's realTimeDelta and, once the time runs out, reactivates the screen and returns
 * true.
 */
using UnityEngine;

public class ScreenScheduler
{
    private GameObject screen;
    
    public float timeLeft;

    public ScreenScheduler ( GameObject scrn, float time )
    {
        screen = scrn;
        screen.SetActive(false);

        timeLeft = time;
    }

    public bool Update ()
    {
        timeLeft -= ScreenManager.instance.realTimeDelta;

        if (timeLeft <= 0)
        {
            screen.SetActive(true);
            return true;
        }

        return false;
    }
}
