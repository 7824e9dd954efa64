/*
 * Fires a list of timed actions once each after the component is enabled: when a trigger's delay
 * has passed, its target script's enabled state is flipped. Time comes either from TimeManager or
 * from an IndependentTimeScale that is created on demand, and accumulation can halt while the game
 * is paused. Re-enabling the component resets the clock and every trigger, so the sequence
 * replays.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Serializable so the list can be edited in the inspector. The animation fields are used only when
/// the target is a disabled PlayAnimClip.
/// </summary>
[System.Serializable]
public class ScriptTrigger
{
    public ScriptTrigger()
    {
        this.animClipIndex = 0;
        this.animClipName = string.Empty;
        this.animClipTrigger = false;
        this.index = 0;
        this.delay = 0.0f;
        this.triggered = false;
        targetScript = null;
    }
	
	public GameObject targetObject;
    public MonoBehaviour targetScript;
    public float delay;
	public bool triggered;
    public int index;
    public bool animClipTrigger;
    public string animClipName;
    public int animClipIndex;
}

[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss Deaths/Script Toggler")]
public class ScriptToggler : MonoBehaviour
{
    public List<ScriptTrigger> scripts;
    public bool ignoreTimescale = false;
    public bool isPausable = false;

    float timeSpent = 0;
    IndependentTimeScale _timeScaler = null;
    void Start()
    {
        timeSpent = 0;
        if(ignoreTimescale)
        {
            //get independent time scale
            _timeScaler = gameObject.GetComponent<IndependentTimeScale>();
            if (_timeScaler == null)
            {
                _timeScaler = gameObject.AddComponent<IndependentTimeScale>();
            }
        }
    }

    void OnEnable()
    {
        timeSpent = 0;
        foreach(ScriptTrigger st in scripts)
        {
            // Re-arms every trigger so each fires again on the next activation.
            st.triggered = false;
        }
    }

    void Update ()
    {
	    
       // Returning before accumulating means paused time is never counted toward any delay.
       if(isPausable && PauseManager.instance.isPaused)
        {
            return;
        }
        float deltaTime = TimeManager.deltaTime; 
        if (ignoreTimescale)
        {
            deltaTime = _timeScaler.realTimeDelta;
        }

        timeSpent += deltaTime;

        this.EnableScripts(timeSpent);

    }


    void EnableScripts(float elapsed)
    {
        foreach(ScriptTrigger st in scripts)
        {
            // Triggers are independent and checked in list order. Several can fire in the same
            // frame if their delays are equal or were passed within one large step.
            if(elapsed >= st.delay && !st.triggered)
            {
                st.triggered = true;
                if (st.targetScript != null)
                {
                    // The cast throws if animClipTrigger is set on a script that is not a
                    // PlayAnimClip. The clip is configured only when the script is about to be
                    // enabled.
                    if (st.targetScript.enabled == false && st.animClipTrigger == true)
                    {
                        PlayAnimClip pac = (PlayAnimClip)st.targetScript;
                        pac.selectedIndex = st.animClipIndex;
                        pac.animClipName = st.animClipName;
                    }
                    // Toggles rather than enables, so a target that was already enabled gets
                    // switched off.
                    st.targetScript.enabled = !st.targetScript.enabled;
                }
            }
        }
    }
	
}
