/*
 * Rotates this object about the z axis so its local x axis turns toward the object tagged
 * "Player". It moves at most trackingSpeed degrees per second of game or real time, and it can be
 * clamped to a cone around centerAngle.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss/Track Player By Rotation")]
public class TrackPlayerByRotation : MonoBehaviour 
{
	public float trackingSpeed = 20;
    public bool limitTracking = false;
    public int centerAngle = 0;
    public int angleSpread = 90;
    public bool ignoreTimeScale = false;

	GameObject _player = null;
	private IndependentTimeScale _timeScaler = null;
	// Use this for initialization
	void Start () 
	{
		// The player is looked up only once; if none exists at Start, Update does nothing for this
		// object's whole life.
		_player = GameObject.FindGameObjectWithTag("Player");
        if (ignoreTimeScale)
        {
            //get independent time scale
            _timeScaler = gameObject.GetComponent<IndependentTimeScale>();
            if (_timeScaler == null)
            {
                _timeScaler = gameObject.AddComponent<IndependentTimeScale>();
            }
        }
	}
	
	// Update is called once per frame
	void Update () 
	{
        if(_player == null)
        {
            return;
        }
		Vector3 objPosition = transform.gameObject.transform.position;
		Vector3 playerPos = _player.transform.position;
		Vector3 deltaPosition = playerPos - objPosition;
		
		float angleToPlayer = Mathf.Atan2 (deltaPosition.y, deltaPosition.x) * Mathf.Rad2Deg;
		if(angleToPlayer<0)
		{
			// Atan2 yields -180 to 180 degrees, and this loop shifts negative results into 0 to
			// 360.
			for( ; angleToPlayer < 0; angleToPlayer+= 360){}
		}
        if(limitTracking)
        {
            float deltaAngle = Mathf.DeltaAngle(centerAngle, angleToPlayer);
            // angleSpread / 2 is integer division, so 91 behaves like 90. For example, with
            // centerAngle 0 and spread 90, a player at 300 degrees gives DeltaAngle -60, which
            // exceeds 45, so the target becomes -45.
            if(Mathf.Abs(deltaAngle) > (angleSpread / 2))
            {
                angleToPlayer = centerAngle + (angleSpread / 2) * Mathf.Sign(deltaAngle);
            }
        }
		Quaternion targetRotation = Quaternion.AngleAxis(angleToPlayer, new Vector3(0,0,1));
		float deltaTime = TimeManager.deltaTime;
        if (ignoreTimeScale)
        {
            deltaTime = _timeScaler.realTimeDelta;
        }
		// RotateTowards caps each frame's turn at trackingSpeed * deltaTime degrees, so at 20
		// degrees per second a 60 ms frame turns at most 1.2 degrees.
		transform.gameObject.transform.rotation = Quaternion.RotateTowards(transform.gameObject.transform.rotation, targetRotation,trackingSpeed * deltaTime);
		Debug.DrawRay(transform.gameObject.transform.position, (transform.gameObject.transform.rotation) * new Vector3( 3,0,0));
	}
}
