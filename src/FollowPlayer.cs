/*
 * Moves this object toward the object tagged Player at a fixed speed, scaled by
 * TimeManager.deltaTime so the chase slows or stops with game time. It stands still inside the
 * dead zone, and either axis can be locked.
 */
using UnityEngine;

[AddComponentMenu("Nimbus/Tilt to Live 2/Boss/Follow Player")]
public class FollowPlayer : MonoBehaviour {

    public bool lockXAxis = false;
    public bool lockYAxis = false;
    public float speed = 1.0f;
    public float deadZone = 0.2f;

    private GameObject _player;

	// Use this for initialization
	void Start () {
        _player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (_player == null)
        {
            return;
        }

        Vector3 p0 = gameObject.transform.position;
        Vector3 p1 = _player.transform.position;
        Vector3 v = p1 - p0;

        // Compares squared lengths, so no square root is needed: deadZone 0.2 stops movement
        // within 0.2 units (0.04 squared).
        if (v.sqrMagnitude < deadZone * deadZone)
        {
            return;
        }

        if(lockXAxis)
        {
            v.x = 0.0f;
        }

        if (lockYAxis)
        {
            v.y = 0.0f;
        }

        v.Normalize();

        p0 += v * speed * TimeManager.deltaTime;
        gameObject.transform.position = p0;
	}
}
