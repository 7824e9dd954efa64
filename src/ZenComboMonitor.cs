using UnityEngine;

[RequireComponent(typeof(PlayerControl))]
public class ZenComboMonitor : BaseComboMonitor
{
	public float anchorRadius = 0.2f;
	public float zenRadius = 0.5f;
	public float anchorSetTime = 1.0f;
	public float[] zenTierTimes;
	public string[] zenTierNames;
	
	private PlayerControl _controller;
	private Vector3 _anchorPos;
	private float _anchorTime; // how long since we've stayed in a zen radius
	private bool _isAnchored;
	private Vector3 _lastPos;
	
	private int _currentTier; // current index in time per tier
	private float _currentTierTime;
	private bool _maxxedOut;
	
	public override void Start()
	{
		base.Start();
		
		_controller = gameObject.GetComponent<PlayerControl>();
		_lastPos = gameObject.transform.position;
		_currentTier = 0;
		_currentTierTime = 0.0f;
		_maxxedOut = false;
		// Without a combo monitor there is nothing to add links to, so updates are switched off.
		if (ComboMonitor.Instance == null)
			enabled = false;
	}
	
	public void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(gameObject.transform.position, anchorRadius);
		Gizmos.color = Color.magenta;
		Gizmos.DrawWireSphere(gameObject.transform.position, zenRadius);
	}
	
	protected override void OnEnable()
	{
		base.OnEnable();
	}

	protected override void OnDisable()
	{
		base.OnDisable();
	}
	
	void Update ()
	{
		// Nothing accumulates during the countdown or while the player is down, and _lastPos is not
		// updated then either.
		if (_controller.waitingOnCountDown || !_controller.IsAlive())
		{
			return;
		}
		
		Vector3 pos = gameObject.transform.position;
		
		// Step 1: Check to see if we're within the anchor radius
		float dot = (pos - _lastPos).sqrMagnitude;
		// Moving more than anchorRadius in a single frame breaks the anchor and the whole combo.
		if (dot <= (anchorRadius * anchorRadius))
		{
			// stayed within radius for a little bit?
			_anchorTime += TimeManager.deltaTime;
			
			// just make it anchored here
			if (_anchorTime > anchorSetTime && !_isAnchored)
			{
				// make as anchor
				_anchorPos = pos;
				_isAnchored = true;
			}
			
			// if we're anchored, make sure we make zens
			if (_isAnchored)
			{
				// see if we're out of bounds
				if ((pos - _anchorPos).sqrMagnitude > zenRadius * zenRadius)
				{
					// out of bounds
					ResetCombo();
				}
				else
				{
					// within the zens, count towards time for higher tier
					_currentTierTime += TimeManager.deltaTime;
					
					// zenTierTimes and zenTierNames must have matching lengths; tier time is never
					// reset between tiers, so each entry is a cumulative time.
					if (_currentTierTime >= zenTierTimes[_currentTier])
					{
						// triger combo
						DoZenCombo();
					}
				}
			}
		}
		else
		{
			ResetCombo();
		}
		
		_lastPos = pos;
	}
	
	private void ResetCombo()
	{
		_anchorTime = 0.0f;
		_isAnchored = false;
		_currentTierTime = 0.0f;
		_currentTier = 0;
		_maxxedOut = false;
	}
	
	private void DoZenCombo()
	{
		// After the last tier no more links are added until the player moves and the combo resets.
		if (_maxxedOut)
		{
			return;
		}
		
		ComboMonitor.Instance.AddLink(new ComboChainLink(zenTierNames[_currentTier]));
		_currentTier += 1;
		
		if (_currentTier >= zenTierTimes.Length)
		{
			_maxxedOut = true;
		}
		
		// Keeps the index valid for the time lookup after maxing out.
		_currentTier = Mathf.Clamp(_currentTier, 0, zenTierTimes.Length-1);
	}
}
