/*
 * Pooled pellet that travels along Direction, slowing and shrinking as it goes. When timeToLive
 * runs out, it leaves its arbiter and returns to the pool. SafeStart resets the per-use state, and
 * Start captures the prefab's trail settings once so later reuses can restore them.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Weapons/Shotgun Pellet")]
public class ShotgunPellet : MonoBehaviour {

    public float timeToLive = 3.0f;
    public TrailRenderer trailObject;

    Vector3 _direction = Vector3.right;

    public Vector3 Direction
    {
        get { return _direction; }
        set { _direction = value; }
    }

    public float speed;
    public float speedDecrease;
    public float sizeDecrease;

    float _timeLeft;
    float _currentSpeed;
    float _trailTime;
    float _trailWidth;
    MagicMissileArbiter _arbiter;

	// Use this for initialization
	void Start () {
        // The original trail settings are captured here and restored on each reuse.
        _trailTime = trailObject.time; 
        _trailWidth = trailObject.startWidth;
	}

    void OnEnable() {
        // Cleared on every enable so a reused pellet does not report to an old volley. AddMissile
        // sets it again.
        _arbiter = null;
    }
    void OnDisable() {
    }

    public void SafeStart()
    {
        _timeLeft = timeToLive;
        gameObject.transform.localScale = Vector3.one;
        _currentSpeed = speed;

        // Zero until Start has run, so a SafeStart before the first Start leaves the trail
        // untouched.
        if(_trailTime > 0)
        {
            trailObject.time = _trailTime;
            trailObject.startWidth = _trailWidth;
        }
    }
	
	// Update is called once per frame
	void Update () {
        _timeLeft -= TimeManager.deltaTime;

        if (_timeLeft < 0)
        {
            _arbiter.RemoveMissile(this);
            ObjectPool.instance.PoolObject(gameObject);
            return;
        }

        Vector3 position = gameObject.transform.position;
        position += Direction * _currentSpeed * TimeManager.deltaTime;
        gameObject.transform.position = position;

        // Speed is clamped at zero so a pellet stops and never reverses. For example, speed 10
        // with speedDecrease 20 stops after 0.5 seconds.
        _currentSpeed -= speedDecrease * TimeManager.deltaTime;
        if (_currentSpeed < 0)
            _currentSpeed = 0;

        Vector3 scale = gameObject.transform.localScale;
        // Scale shrinks linearly on every axis by sizeDecrease per second. Trail width and trail
        // time shrink at half that rate.
        float reduceAmount = sizeDecrease * TimeManager.deltaTime;
        Vector3 reduceVector = new Vector3(reduceAmount, reduceAmount, reduceAmount);
        scale -= reduceVector;
        gameObject.transform.localScale = scale;

        trailObject.startWidth -= reduceAmount * 0.5f;
        trailObject.time -= reduceAmount * 0.5f;
	}

    public void SetOrientation(float angle)
    {
        // Rotates only the transform. The movement direction is the separate Direction value.
        Quaternion quat = Quaternion.AngleAxis(angle, Vector3.forward);
        gameObject.transform.rotation = quat;
    }

    public void SetArbiter(MagicMissileArbiter arb)
    {
        _arbiter = arb;
    }

}
