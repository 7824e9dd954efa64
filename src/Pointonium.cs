/*
 * A pooled point pickup. Enabling it resets its state and plays an elastic grow-in, and its
 * lifetime, movement and collision wait until that intro ends. After that it drifts with slowing
 * velocity, counts down its lifetime, then shrinks away and returns to the pool. Once the player
 * comes within hookRadius, it is detached and pulled toward the player; touching the player adds
 * multiplierValue to the score and pools it. CreatePointonium fetches and configures instances.
 */
using UnityEngine;

public class Pointonium : MonoBehaviour {
	
	public tk2dSprite sprite;
	
	[HideInInspector]
	public GameObject markerLink;
	
	public int multiplierValue = 1;
	
	public float timeToLive = 5f;
	public float hookRadius = 1.4f;
	public float collisionRadius = 1f;
	public float hookSpeed = 30f;
	public float shrinkRadius = 1.5f;
	
	[HideInInspector]
	public Vector3 velocity = Vector3.zero;
	
	[HideInInspector]
	public Vector3 friction = Vector3.zero;
	
	private GoTween _introTween;
	private GoTween _outroTween;
	
	private float _timeLeft;
	
	private bool _isHooked;
	
	private GameObject _player;
	private float _plrRadius;
	
	private bool _doingOutro;
	private bool _removeOnUpdate;
	
	private Vector3 _currentVelocity;
	
	private bool _doingIntro;
	
	private Color _origColor;
	
	/// <summary>
	/// The inspector colour is kept so that a yellow combo tint can be undone when the object is
	/// reused.
	/// </summary>
	void Awake()
	{
		_origColor = sprite.color;
	}
	// Use this for initialization
	void Start () {
		_player = GameObject.FindGameObjectWithTag("Player");
		_plrRadius = _player.GetComponent<PlayerControl>().playerRadius;
	}
	
	void OnEnable()
	{
		sprite.color = _origColor;
		multiplierValue = 1;
		
		_doingIntro = true;
		_isHooked = false;
		_doingOutro = false;
		_removeOnUpdate = false;
		_timeLeft = timeToLive;
		
		this.gameObject.transform.localScale = Vector3.one;
		_currentVelocity = velocity;
		DoIntro();
	}
	
	void OnDisable()
	{
		// Removing both tweens stops a pooled, inactive object from being animated.
		Go.removeTween(_introTween);
		Go.removeTween(_outroTween);
		
		markerLink = null;
	}
	
	void DoIntro()
	{
		if (_introTween == null)
		{
			ScaleTweenProperty scale = new ScaleTweenProperty(Vector3.one);
			
			GoTweenConfig conf = new GoTweenConfig();
			conf.addTweenProperty(scale);
			conf.setEaseType(GoEaseType.ElasticOut);
			
			_introTween = new GoTween(this.gameObject.transform, 1f, conf, OnFinishIntro);
			// Each tween is built once and kept after it completes, so every reuse from the pool
			// can restart it.
			_introTween.autoRemoveOnComplete = false;
		}
		
		// The scale starts at zero so that the tween grows the object from nothing.
		this.gameObject.transform.localScale = Vector3.zero;
		Go.addTween(_introTween);
		
		_introTween.restart(false);
	}
	
	void OnFinishIntro(AbstractGoTween tween)
	{
		_doingIntro = false;
	}
	
	public void CancelIntro()
	{
		Go.removeTween(_introTween);
		this.gameObject.transform.localScale = Vector3.one;
		
		_doingIntro = false;
	}
	
	void DoOutro()
	{
		if (_outroTween == null)
		{
			ScaleTweenProperty scale = new ScaleTweenProperty(Vector3.zero);
			
			GoTweenConfig conf = new GoTweenConfig();
			conf.addTweenProperty(scale);
			conf.setEaseType(GoEaseType.BackIn);
	
			_outroTween = new GoTween(this.gameObject.transform, 0.5f, conf, OnFinishOutro);
			_outroTween.autoRemoveOnComplete = false;
		}
		
		Go.addTween(_outroTween);
		
		_doingOutro = true;
		
		_outroTween.restart(false);
	}
	
	void OnFinishOutro(AbstractGoTween tween)
	{
		_removeOnUpdate = true;
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(this.gameObject.transform.position, collisionRadius);
		
		Gizmos.color = Color.blue;
		Gizmos.DrawWireSphere(this.gameObject.transform.position, hookRadius);
				
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(this.gameObject.transform.position, shrinkRadius);
	}
	
	// Update is called once per frame
	void Update () {
		// The outro callback only sets a flag; the pooling itself happens on the next Update.
		if (_removeOnUpdate)
		{
			CleanUp();
			return;
		}
		
		if (_doingIntro)
			return;
		
		_timeLeft -= TimeManager.deltaTime;
		
		// The outro can start while the object is hooked, and collision can still collect it until
		// it is pooled.
		if (_timeLeft <= 0 && !_doingOutro)
		{
			DoOutro();
		}
		
		if (!_isHooked)
		{
			// check for hook
			Vector3 position = this.gameObject.transform.position;
			Vector3 plrPos = _player.transform.position;
			
			float sqrDistance = (position - plrPos).sqrMagnitude;
			
			if (sqrDistance <= hookRadius * hookRadius)
			{
				_isHooked = true;
				_currentVelocity.Set(0,0,0);
				friction.Set(0,0,0);
				OnHooked();
			}
		}
		else
		{
			// DoPull moves the world position before localPosition is read below, so the pull is
			// kept. Hooking cleared the parent, which makes local and world positions the same.
			DoPull();
		}
		
		Vector3 newPos = this.gameObject.transform.localPosition;
		newPos += _currentVelocity * TimeManager.deltaTime;
		
		if (!_isHooked)
		{
			ApplyFriction();
		}
		
		this.gameObject.transform.localPosition = newPos;
		
		CheckCollision();
	}
	
	void ApplyFriction()
	{
		// Friction is a fixed vector taken off each frame until the velocity no longer points
		// along the initial velocity; it then stops instead of reversing. For example, velocity
		// (4,0,0) with friction (1,0,0) goes 3, 2, 1, 0 and then stays at zero.
		if (Vector3.Dot(velocity, _currentVelocity) > 0) 
			_currentVelocity -= friction;
		else
			_currentVelocity.Set(0,0,0);
		
	}
	
	void DoPull()
	{
		Vector3 position = this.gameObject.transform.position;
		Vector3 direction = _player.transform.position - position;
		
		float length = direction.magnitude;
		
		// Scale follows distance inside shrinkRadius. With a radius of 1.5, a gap of 0.75 gives
		// scale 0.5, and a gap of 1.5 or more gives 1.
		float scale = Mathf.Clamp(length / shrinkRadius, 0, 1);
		this.gameObject.transform.localScale = new Vector3(scale, scale, scale);
		
		direction = direction.normalized * hookSpeed * TimeManager.deltaTime;
		position += direction;
		
		this.gameObject.transform.position = position;
	}
	
	void OnHooked()
	{
		// Detaching stops a parent's movement from carrying the object once it is hooked.
		if (this.transform.parent != null)
		{
			this.transform.parent = null;
		}
		
		markerLink = null;
	}
	
	void CheckCollision()
	{
		Vector3 position = this.gameObject.transform.position;
		Vector3 plrPos = _player.transform.position;
		
		float sqrDistance = (position - plrPos).sqrMagnitude;
		float radii = collisionRadius + _plrRadius;
		
		if (sqrDistance <= radii*radii)
		{
			AddPointonium();
			
			CleanUp();
		}
	}
	
	void AddPointonium()
	{
		Messenger<int>.Invoke("scoredata_addToScore", multiplierValue);
	}
	
	void CleanUp()
	{
		ObjectPool.instance.PoolObject(this.gameObject);
	}
	
	public static GameObject CreatePointonium(bool large, Vector3 position, float timeToLive, Vector3 velocity, Vector3 friction)
	{
		GameObject result = null;
		if (!large)
		{
			result = ObjectPool.instance.GetObjectForType("Pointonium", false);
		} else
		{
			result = ObjectPool.instance.GetObjectForType("Pointonium_large", false);
		}
		
		result.transform.position = position;
		
		Pointonium poin = result.GetComponent<Pointonium>();
		
		poin.multiplierValue = GetPointoniumValue(large);
		poin.timeToLive = timeToLive;
		poin._timeLeft = timeToLive;
		poin.velocity = velocity;
		poin._currentVelocity = velocity;
		poin.friction = friction;
		
		// The size-based value set above, times the combo multiplier.
		poin.multiplierValue *= ComboMonitor.Instance.MultiplierValue;
		
		// For example, a large one at multiplier 3 is worth 60. Any multiplier above 1 tints it
		// yellow; otherwise the colour captured in Awake is restored.
		if (ComboMonitor.Instance.MultiplierValue > 1)
		{
			poin.sprite.color = Color.yellow;
		} else
		{
			poin.sprite.color = poin._origColor;
		}
		
		return result;
	}
	
	/// <summary>
	/// Small ones are worth 1 and large ones 20, before the combo multiplier is applied.
	/// </summary>
	public static int GetPointoniumValue(bool isLarge)
	{
		if (isLarge)
		{
			return 20;
		}
		else
		{
			return 1;
		}
	}
}
