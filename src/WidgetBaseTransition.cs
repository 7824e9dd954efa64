/*
 * Base class for widget transitions driven by GameScreen broadcasts. TransitionIn and
 * TransitionOut flip a pair of on/off-screen flags, so each direction fires only from the opposite
 * side. Each also calls its immediate start hook and sets a flag that the next Update turns into
 * the subclass's tween. The time getters report the subclass duration into a shared
 * TransitionTimeArgs. ResetTransitionTransform restores the local transform captured in Awake.
 */
using UnityEngine;

public class WidgetBaseTransition : MonoBehaviour
{
	public bool transitionInEnabled;
	public bool transitionOutEnabled;
	
	private bool _transitioningIn;
	private bool _transitioningOut;
	
	private bool _offScreen;
	private bool _onScreen;
	
	private Vector3 _origPosition;
	private Vector3 _origScale = Vector3.one;
	private Quaternion _origRotation = Quaternion.identity;
	
	private void Awake()
	{
		this._offScreen = true;
		this._onScreen = false;
		
		// These values are captured once in Awake, so the transform set in the scene is what
		// ResetTransitionTransform restores.
		_origPosition = base.gameObject.transform.localPosition;
		_origScale = base.gameObject.transform.localScale;
		_origRotation = base.gameObject.transform.localRotation;
	}
	
	protected virtual void Start()
	{
		
	}
	
	private void Update()
	{
		// Deferring to Update lets the start hook set the starting pose at once, while the tween
		// itself begins on this object's next Update.
		if (this._transitioningIn)
		{
			this._transitioningIn = false;
			this._TransitionIn();
		}
		
		if (this._transitioningOut)
		{
			this._transitioningOut = false;
			this._TransitionOut();
		}
	}
	
	public void TransitionIn()
	{
		if (this.transitionInEnabled && this._offScreen)
		{
			this._offScreen = false;
			this._onScreen = true;
			
			this._transitioningIn = true;
			
			this.OnTransitionInStart();
		}
	}
	
	public void TransitionOut()
	{
		// With transitionInEnabled false the flags never leave off-screen, so TransitionOut also
		// does nothing even when transitionOutEnabled is true.
		if (this.transitionOutEnabled && this._onScreen)
		{
			this._onScreen = false;
			this._offScreen = true;
			
			this._transitioningOut = true;
			
			this.OnTransitionOutStart();
		}
	}
	
	public void GetTransitionInTime(TransitionTimeArgs args)
	{
		if (this.transitionInEnabled)
		{
			float time = this._GetTransInTime();
			
			// Correct the arg time if this is the largest time
			if (time > args.time)
			{
				args.time = time;
			}
		}
	}
	
	public void GetTransitionOutTime(TransitionTimeArgs args)
	{
		if (this.transitionOutEnabled)
		{
			float time = this._GetTransOutTime();
			
			// Correct the arg time if this is the largest time
			if (time > args.time)
			{
				args.time = time;
			}
		}
	}
	
	public void ResetTransitionTransform()
	{
		base.gameObject.transform.localPosition = _origPosition;
		base.gameObject.transform.localRotation = _origRotation;
		base.gameObject.transform.localScale = _origScale;
	}
	
	protected virtual float _GetTransInTime()
	{
		return 0.0f;
	}
	
	protected virtual float _GetTransOutTime()
	{
		return 0.0f;
	}
	
	protected virtual void OnTransitionInStart()
	{
		
	}
	
	protected virtual void OnTransitionOutStart()
	{
		
	}
	
	protected virtual void _TransitionOut()
	{
		
	}
	
	protected virtual void _TransitionIn()
	{
		
	}
}
