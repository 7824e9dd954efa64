/*
 * Drives one UI screen through a transition state machine, counting down with ScreenManager's
 * realTimeDelta. SetState broadcasts TransitionIn or TransitionOut to all child widgets and starts
 * a countdown. The countdown equals the longest widget duration, which Start gathers once by
 * broadcasting a TransitionTimeArgs. When the countdown ends, Update moves TransOn to Active and
 * TransOff to OffScreen, posting Messenger notifications and deactivating the object on the way
 * off. An exiting screen then becomes Dead and is removed from ScreenManager.
 */
using UnityEngine;

public enum ScreenState
{
	TransOn,
	Active,
	TransOff,
	OffScreen,
    Dead
}

[AddComponentMenu("SYVEVO/UI/GameScreen")]
public class GameScreen : MonoBehaviour
{
	[HideInInspector]
	public string screenName = string.Empty;
	
	public bool isPopUp;
	
	[HideInInspector]
	public bool isCovered;
	
	private ScreenState _state;
	
	private bool _isExiting;
	
	public ScreenState State
	{
		get { return this._state; }
	}
	
	public bool IsExiting
	{
		get { return this._isExiting; }
	}
	
	private float _transOnTime;
	private float _transOffTime;
	
	private float timeLeft;
	
	private void Awake()
	{
		// Screens start off screen, so the first SetState(TransOn) resets widget transforms before
		// they play in.
		this._state = ScreenState.OffScreen;
	}
	
	private void Start()
	{
		this._transOnTime = CalculateTransOnTime();
		this._transOffTime = CalculateTransOffTime();
	}
	
	private void Update()
	{
		if (this._state == ScreenState.TransOn)
		{
			timeLeft -= ScreenManager.instance.realTimeDelta;
			
			// A duration of 0, when no widget has an enabled transition, completes on the first
			// Update after the state change.
			if (timeLeft <= 0)
			{
				OnFinishTransitionOn();
				this._state = ScreenState.Active;
			}
		}
		
		if (this._state == ScreenState.TransOff)
		{
			timeLeft -= ScreenManager.instance.realTimeDelta;
			
			if (timeLeft <= 0)
			{
				OnFinishTransitionOff();
				this._state = ScreenState.OffScreen;
				
				// Deactivation stops further Update calls until something activates the screen
				// again.
				base.gameObject.SetActive(false);
				
				if (this._isExiting)
                {
                    this._state = ScreenState.Dead;
                    ScreenManager.instance.RemoveScreen(base.gameObject, false);
                }

			}
		}
	}
	
	public void SetState(ScreenState state)
	{
		// Once _isExiting is set, every later state change is ignored, so an exiting screen cannot
		// be brought back.
		if (this._state == state || this._isExiting)
			return;
		
		// Coming back on screen, restore the original widget transforms
		if (this._state == ScreenState.OffScreen && state == ScreenState.TransOn)
		{
			this.ResetScreenTransforms(base.gameObject);
		}
		
		// Set the state for this screen
		this._state = state;
		
		// If the state is on screen, begin the transition
		if (this._state == ScreenState.TransOn)
		{
			this.TransitionWidgetsOn(base.gameObject);
			timeLeft = _transOnTime;
		}
		
		// If the state is off screen, begin the transition
		if (this._state == ScreenState.TransOff)
		{
			this.TransitionWidgetsOff(base.gameObject);
			timeLeft = _transOffTime;
		}
	}
	
	public void LoadContent()
	{
		
	}
	
	public void OnAdd()
	{
		
	}
	
	public void ExitScreen()
	{
		// Begin transition off
		this.SetState(ScreenState.TransOff);
		
		// Set the exiting state
		this._isExiting = true;
		
		// Alert all covered screens that this screen is exiting
		ScreenManager.instance.TransitionCoveredScreens(base.gameObject);
        Messenger<GameScreen>.Invoke("exitingGameScreen", this);	
	}
	
	private float CalculateTransOnTime()
	{
		TransitionTimeArgs transTime = new TransitionTimeArgs();
		// Each receiver raises transTime.time to its own duration, so the result is the longest
		// enabled in-transition, or 0 when none respond.
		base.gameObject.BroadcastMessage("GetTransitionInTime", transTime, SendMessageOptions.DontRequireReceiver);
		
		return transTime.time;
	}
	
	private float CalculateTransOffTime()
	{
		TransitionTimeArgs transTime = new TransitionTimeArgs();
		base.gameObject.BroadcastMessage("GetTransitionOutTime", transTime, SendMessageOptions.DontRequireReceiver);
		
		return transTime.time;
	}
	
	private void OnFinishTransitionOff()
    {
        Messenger<GameObject>.Invoke("FinishedTransitionOff", base.gameObject);
    }
    
    private void OnFinishTransitionOn()
    {
        Messenger<GameObject>.Invoke("FinishedTransitionOn", base.gameObject);
    }
	
	private void ResetScreenTransforms(GameObject parent)
	{
		parent.BroadcastMessage("ResetTransitionTransform", SendMessageOptions.DontRequireReceiver);
	}
	
	private void TransitionWidgetsOn(GameObject parent)
	{
		parent.BroadcastMessage("TransitionIn", SendMessageOptions.DontRequireReceiver);
	}
	
	private void TransitionWidgetsOff(GameObject parent)
	{
		parent.BroadcastMessage("TransitionOut", SendMessageOptions.DontRequireReceiver);
	}
}
