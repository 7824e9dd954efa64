using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Simple abstraction to delay enabling/disabling of objects, for easy use in animations
/// </summary>
[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss Deaths/Game Object Toggler")]
public class GameObjectToggler : MonoBehaviour 
{
	public List<GameObjectEnablerHelper> objects;
	public bool ignoreTimescale;
	///<summary>
	/// if true, execution of the delays will 'pause' when the game is paused. if not, execution
	/// could *potentially* continue (ie when ignoretimescale is true). This is a safeguard against that
	/// </summary>
	[Tooltip("if true, execution of the delays will 'pause' when the game is paused. if not, execution could *potentially* continue (ie when ignoretimescale is true). This is a safeguard against that")]
	public bool isPausable;
	IndependentTimeScale _timeScaler;

	private float timeSpent;

	// Use this for initialization
	void Start () 
	{
		timeSpent = 0f;
		if( ignoreTimescale )
		{
			_timeScaler = this.gameObject.GetComponent<IndependentTimeScale>();
			if( _timeScaler == null ) 
			{
				_timeScaler = this.gameObject.AddComponent<IndependentTimeScale>();
			}
		}

	}

	public void OnEnable()
	{
		// Re-enabling the object replays the whole sequence from zero.
		timeSpent = 0f;
		foreach( GameObjectEnablerHelper g in objects )
		{
			g.triggered = false;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Returning here freezes timeSpent, so delays resume where they stopped.
		if( isPausable && PauseManager.instance.isPaused ) {
			return;
		}

		float delta = TimeManager.deltaTime;

		if( ignoreTimescale )
		{
			// Real time from IndependentTimeScale, added in Start, so the sequence runs even when
			// game time is slowed or stopped.
			delta = _timeScaler.realTimeDelta;

		}

		timeSpent += delta;
       
        EnableObjects(timeSpent);
       


	}

	private void EnableObjects(float elapsed)
	{
		foreach( GameObjectEnablerHelper g in objects )
		{
			// Delays count from enable, not from the previous entry: delays of 0.5 and 1.0 fire
			// 0.5s apart.
			if( elapsed >= g.delay )
			{
				if( g.triggered )
				    continue;
				
                // Each entry fires once per enable, even with a null target.
                g.triggered = true;
				
				if( g.target != null ) 
				{
                    bool sanitize = !g.target.activeSelf; //will tell us later, when it is about to be active
					// This flips the current state, so two entries on one target turn it back.
					g.target.SetActive( !g.target.activeSelf );
                    
                    if( sanitize ) //resets any 2d animations
                    {
                        Reset2DAnimatedSprites(g.target);
                    }
				}
			}
		}

	}

    private void Reset2DAnimatedSprites(GameObject target)
    {
        tk2dAnimatedSprite[] sprites = target.GetComponentsInChildren<tk2dAnimatedSprite>();
        foreach( tk2dAnimatedSprite s in sprites )
        {
            s.StopAndResetFrame();
            s.Play();
        }
    }
}
