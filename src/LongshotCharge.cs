/*
 * Holds a charged laser on the player's tip or tail mount for chargeTime seconds, then destroys
 * itself; an early-cancel message does the same at once. While alive it raycasts along its beam to
 * the arena wall and keeps one spark effect at the hit point. Kills made by its kill collider are
 * rebroadcast as laserSwordKill with this charge attached.
 */
using UnityEngine;

public class LongshotCharge : MonoBehaviour
{
	public GameObject sparksPrefab;
	public float maxDistance = 10.0f;
	[HideInInspector] public Vector3 offsetRotation = Vector3.zero;
	public float chargeTime;
	[HideInInspector] public bool mountOnTail;
	[HideInInspector] public KillCounter killCounter;
	public GameObject arenaProbeObject;
	public float topNormAdjustment = 0.3f;
	public float topNormAdjustmentHD = 0.2f;
	public GameObject mainLaserKillCollider;
	public float shakeAmount;
	public float shakeTime;

	private GameObject mountPoint;
	private float chargeTimeLeft;
	private GameObject player;
	private Quaternion offsetChargeRotation;
	private int wallLayer;
	private Ray wallRay;
	private SparkLaserFX _sparks;
	
	void Start()
	{
		wallRay = new Ray( Vector3.zero, Vector3.right );
		// A bitmask, so the raycast below only sees that one layer.
		wallLayer = 1 << LayerMask.NameToLayer("solidColliderCollisionLayer");
		player = GameObject.FindGameObjectWithTag("Player");
		
		if( mountOnTail )
			mountPoint = player.GetComponent<PlayerMountData>().tailMount;
		else
			mountPoint = player.GetComponent<PlayerMountData>().tipMount;
		
		chargeTimeLeft = chargeTime;
		// The beam's kills go to the counter that both charges share.
		mainLaserKillCollider.GetComponent<DotKillData>().killCounter = killCounter;
		offsetChargeRotation = Quaternion.Euler(offsetRotation);
		gameObject.transform.rotation = mountPoint.transform.rotation * offsetChargeRotation;
		// Parenting with a zero local position keeps the charge at the mount as the player moves
		// and turns.
		gameObject.transform.parent = mountPoint.transform;
		gameObject.transform.localPosition = Vector3.zero;
	}

	void OnEnable()
	{
		Messenger<GameObject>.AddListener("dotKillGenericCollider", OnDotKilled);
		Messenger.AddListener("cancelAllDualLasers", OnEarlyCancel);		
	}

	void OnDisable()
	{
		Messenger<GameObject>.RemoveListener("dotKillGenericCollider", OnDotKilled);
		Messenger.RemoveListener("cancelAllDualLasers", OnEarlyCancel);			
	}

	void OnEarlyCancel()
	{
		CleanUp();
	}

	void OnDotKilled( GameObject collider )
	{
		if( mainLaserKillCollider == collider )
		{
			Messenger<LongshotCharge>.Invoke( "laserSwordKill", this );
		}
	}
	
	void Update()
	{
		chargeTimeLeft -= Time.deltaTime;
		if( chargeTimeLeft < 0 )
		{
			CleanUp();
			return;
		}

		if( DeviceInfo.IsLowShaderGraphics == false )
		{
			DoArenaProbe();
		}
	}



	public void CleanUp()
	{
		if( _sparks != null )
			_sparks.EndSpark();

		Destroy( gameObject );
	}

	private void DoArenaProbe()
	{
		wallRay.origin = gameObject.transform.position;
		wallRay.direction = gameObject.transform.rotation * Vector3.right;
		
		RaycastHit hit;
		// The beam's reach is the distance to arenaProbeObject, so the probe only finds walls
		// between the charge and that object.
		float dist = (gameObject.transform.position - arenaProbeObject.transform.position).magnitude;
		if( Physics.Raycast( wallRay, out hit, dist, wallLayer ) )
		{
			// Turning by the normal's angle plus 270 points the sparks' local up along the normal;
			// a normal of (0, 1) gives 360, no turn.
			float angle = Mathf.Atan2( hit.normal.y, hit.normal.x) * Mathf.Rad2Deg + 270.0f;
			Quaternion rot = Quaternion.AngleAxis( angle, Vector3.forward );
			
			Vector3 p = hit.point;
			// A normal equal to straight down, within float tolerance, means the top wall; the
			// spark point is then pushed along the normal by topNormAdjustment, or
			// topNormAdjustmentHD on iPad.
			if( Mathf.Abs( Vector3.Dot( hit.normal, Vector3.down ) - 1) <= 0.00001f )
			{
				float adjust = topNormAdjustment;
				if( DeviceInfo.IsOniPad )
					adjust = topNormAdjustmentHD;
				p += hit.normal * adjust;
			}
			
			if( _sparks == null )
			{
				GameObject sparkObj = Instantiate( sparksPrefab, p, rot ) as GameObject;
				_sparks = sparkObj.GetComponent<SparkLaserFX>();
			}
			else
			{
				_sparks.gameObject.transform.position = p;
				_sparks.gameObject.transform.rotation = rot;
			}
		}
		else if( _sparks != null )
		{
			// Losing the hit ends the current sparks and clears the reference, so the next hit
			// spawns a fresh effect.
			_sparks.EndSpark();
			_sparks = null;
		}
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.black;
		Vector3 pos = gameObject.transform.position;
		float dist = (pos - arenaProbeObject.transform.position).magnitude;
		Gizmos.DrawLine( pos, pos + gameObject.transform.rotation * Vector3.right * dist );
	}
}
