/*
 * Reverses the attached helper's z spin every timeForSwitch seconds of game time and stops the
 * helper for pauseTime at each reversal. Two timers alternate, run while not paused and pause
 * while paused. Each resets to its full length when it expires.
 */
using UnityEngine;

/// <summary>
/// Periodically swaps bewteen rotation directiions for Rotation Helper
/// </summary>
[RequireComponent(typeof(RotationAnimationHelper))]
[AddComponentMenu("SYVEVO/Tilt to Live 2/Animation Helpers/Rotation Switcher By Time")]
public class RotationSwitcherByTime : MonoBehaviour 
{
    #region inspectors vars

    public float timeForSwitch;
    public float pauseTime;

    #endregion
	
	#region members
	
	private RotationAnimationHelper _rotHelper;
	
	private float timeLeft;
	
	private float pauseTimeLeft;
	
	private bool paused;
	
	#endregion
	
	#region unity passthroughs
	
    void Start()
    {
        timeLeft = timeForSwitch;
        pauseTimeLeft = pauseTime;

        paused = false;

        _rotHelper = gameObject.GetComponent<RotationAnimationHelper>();
    }

    // Update is called once per frame
    void Update()
    {
        if (paused)
        {
            pauseTimeLeft -= TimeManager.deltaTime;

            if (pauseTimeLeft <= 0)
            {
                pauseTimeLeft = pauseTime;
                paused = false;
                _rotHelper.enabled = true;
            }
        }
        else
        {
            timeLeft -= TimeManager.deltaTime;

            if (timeLeft <= 0)
            {
                paused = true;
                // The speed flips at the start of the pause, so the helper spins the other way
                // once it is re-enabled.
                _rotHelper.zSpeed *= -1;
                _rotHelper.enabled = false;

                timeLeft = timeForSwitch;
            }
        }
    }

    #endregion
}
