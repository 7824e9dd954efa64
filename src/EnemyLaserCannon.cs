/*
 * Runs a boss laser that charges, fires and tracks its length against solid geometry. Start spawns
 * a charge glow and a beam under this object at the origin point. It records the beam collider's
 * width and leaves the laser off. After activationDelay, ChargeLaser shows the glow and schedules
 * FireLaser after chargeUpTime, and TurnLaserOff hides both and cancels any pending fire. With
 * firingIntervals set, Update switches between off and charging as each interval runs out. While
 * on, the beam is stretched to the first hit each frame. An optional TrackPlayerByRotation is
 * slowed while charging or firing.
 */
using System;
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Boss/Enemy Laser Cannon")]
public class EnemyLaserCannon : MonoBehaviour
{
	public GameObject laserBeamPrefab;

	public GameObject laserChargeGlowPrefab;

	public GameObject laserOriginPoint;

	public float chargeUpTime = 1f;

	public bool modifyTrackingWhileFiring;

	public bool modifyTrackingWhileCharging;

	public float trackingModifier = 0.5f;

	public float activationDelay = 5f;

	public float[] firingIntervals;

	private GameObject _glowObject;

	private GameObject _beamObject;

	private bool isOn;

	private int currentFireIntervalIndex;

	private bool isUsingIntervals;

	private float intervalTimeLeft;

	private float originalTrackingModier;

	private TrackPlayerByRotation _playerTracker;

	private float _originalBeamXSize;

	private EnemyLaserBeamHelper _beamHelper;

	private Vector3 _lastEndPoint;

	private bool _wasFiring;

	private void Start()
	{
		this._wasFiring = false;
		this._glowObject = (UnityEngine.Object.Instantiate(this.laserChargeGlowPrefab, this.laserOriginPoint.transform.position, Quaternion.identity) as GameObject);
		this._beamObject = (UnityEngine.Object.Instantiate(this.laserBeamPrefab, this.laserOriginPoint.transform.position, Quaternion.identity) as GameObject);
		// Measured while the beam is unscaled; UpdateLaserLength divides by it to turn a hit
		// distance into an x scale.
		this._originalBeamXSize = this._beamObject.GetComponent<BoxCollider>().bounds.size.x;
		this._beamObject.transform.parent = base.gameObject.transform;
		this._glowObject.transform.parent = base.gameObject.transform;
		this._beamObject.transform.localPosition = this.laserOriginPoint.transform.localPosition;
		this._glowObject.transform.localPosition = this.laserOriginPoint.transform.localPosition;
		this._beamObject.transform.localRotation = Quaternion.identity;
		this._glowObject.transform.localRotation = Quaternion.identity;
		this._beamHelper = this._beamObject.GetComponent<EnemyLaserBeamHelper>();
		this._beamHelper.SetupBeamSprites();
		if (this.firingIntervals.Length > 0)
		{
			this.isUsingIntervals = true;
			this.currentFireIntervalIndex = 0;
			// The first interval times the phase that starts when the activation delay runs out,
			// which is a charge.
			this.intervalTimeLeft = this.firingIntervals[this.currentFireIntervalIndex];
		}
		if (this.modifyTrackingWhileFiring || this.modifyTrackingWhileCharging)
		{
			this._playerTracker = base.gameObject.GetComponent<TrackPlayerByRotation>();
			if (this._playerTracker == null)
			{
				// Clearing both flags means later code never touches a missing tracker.
				this.modifyTrackingWhileFiring = false;
				this.modifyTrackingWhileCharging = false;
			}
			else
			{
				this.originalTrackingModier = this._playerTracker.trackingSpeed;
			}
		}
		this.TurnLaserOff();
		// With no delay, Update never calls ChargeLaser, so the charge has to start here.
		if (this.activationDelay <= 0f)
		{
			this.ChargeLaser();
		}
	}

	private void OnDestroy()
	{
		if (Fabric.EventManager.Instance != null)
		{
			Fabric.EventManager.Instance.PostEvent("boss/laser_firing", Fabric.EventAction.StopSound, base.gameObject);
		}
		UnityEngine.Object.Destroy(this._glowObject);
		UnityEngine.Object.Destroy(this._beamObject);
	}

	private void Update()
	{
		if (this.activationDelay > 0f)
		{
			this.activationDelay -= Time.deltaTime;
			if (this.activationDelay <= 0f)
			{
				this.ChargeLaser();
			}
			return;
		}
		if (this.isUsingIntervals)
		{
			this.intervalTimeLeft -= TimeManager.deltaTime;
			if (this.intervalTimeLeft <= 0f)
			{
				// Each interval times the phase that follows; intervals [2, 3] give 2 seconds on,
				// including the charge, then 3 off, then repeat.
				if (this.isOn)
				{
					this.TurnLaserOff();
				}
				else
				{
					this.ChargeLaser();
				}
				this.currentFireIntervalIndex++;
				if (this.currentFireIntervalIndex >= this.firingIntervals.Length)
				{
					this.currentFireIntervalIndex = 0;
				}
				this.intervalTimeLeft = this.firingIntervals[this.currentFireIntervalIndex];
			}
		}
		// isOn is set at charge time, so the length also updates during the charge while the beam
		// is still hidden.
		if (this.isOn)
		{
			this.UpdateLaserLength();
		}
	}

	private void OnDisable()
	{
		if (this.isOn)
		{
			// Records whether the laser was charging or firing, so OnEnable can restart it with a
			// fresh charge.
			this._wasFiring = true;
		}
		else
		{
			this._wasFiring = false;
		}
		this.TurnLaserOff();
	}

	private void OnEnable()
	{
		if (this._wasFiring)
		{
			this.ChargeLaser();
		}
	}

	public void ChargeLaser()
	{
		Fabric.EventManager.Instance.PostEvent("boss/laser_charge", Fabric.EventAction.PlaySound, base.gameObject);
		this.isOn = true;
		this._glowObject.SetActive(true);
		UnityEngine.Animation glowAnimation = this._glowObject.GetComponentInChildren<UnityEngine.Animation>();
		glowAnimation.Rewind();
		glowAnimation.Play();
		if (this.modifyTrackingWhileCharging)
		{
			this._playerTracker.trackingSpeed = this.originalTrackingModier * this.trackingModifier;
		}
		// The firing sound and beam come from FireLaser after the charge; a TurnLaserOff in
		// between cancels it.
		base.Invoke("FireLaser", this.chargeUpTime);
	}

	public void TurnLaserOff()
	{
		if (Fabric.EventManager.Instance != null)
		{
			Fabric.EventManager.Instance.PostEvent("boss/laser_firing", Fabric.EventAction.StopSound, base.gameObject);
		}
		this.isOn = false;
		this._glowObject.SetActive(false);
		this._beamObject.SetActive(false);
		if (this.modifyTrackingWhileFiring || this.modifyTrackingWhileCharging)
		{
			// Puts back the speed read at Start, undoing either slowdown.
			this._playerTracker.trackingSpeed = this.originalTrackingModier;
		}
		if (base.IsInvoking("FireLaser"))
		{
			base.CancelInvoke("FireLaser");
		}
	}

	private void FireLaser()
	{
		Fabric.EventManager.Instance.PostEvent("boss/laser_firing", Fabric.EventAction.PlaySound, base.gameObject);
		this._glowObject.SetActive(false);
		this._beamObject.SetActive(true);
		if (this.modifyTrackingWhileFiring)
		{
			this._playerTracker.trackingSpeed = this.originalTrackingModier * this.trackingModifier;
		}
	}

	private void UpdateLaserLength()
	{
		float closestCollider = this.GetClosestCollider();
		// Example: a collider 2 units wide and a hit 5 units away give a scale of 2.5.
		float xScale = closestCollider / this._originalBeamXSize;
		if (closestCollider < 0f)
		{
			// A miss returns −1, which becomes a zero-length beam rather than a negative scale.
			xScale = 0f;
		}
		this._beamObject.transform.localScale = new Vector3(xScale, 1f, 1f);
		// On a miss, _lastEndPoint still holds the previous hit, so the impact sprite stays where
		// it was.
		this._beamHelper.PositionImpactSprite(this._lastEndPoint);
	}

	private float GetClosestCollider()
	{
		// The ray points from this object's centre through the origin point, so it follows the
		// cannon's rotation.
		Vector3 direction = this.laserOriginPoint.transform.position - base.gameObject.transform.position;
		RaycastHit raycastHit;
		Vector3 position = this.laserOriginPoint.transform.position;
		int mask = 1 << LayerMask.NameToLayer("solidColliderCollisionLayer");
		// Only the solid collider layer is tested, up to 100 units away.
		if (Physics.Raycast(position, direction.normalized, out raycastHit, 100f, mask))
		{
			Vector3 point = raycastHit.point;
			this._lastEndPoint.Set(point.x, point.y, point.z);
			return (point - position).magnitude;
		}
		return -1f;
	}
}
