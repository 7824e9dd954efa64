/*
 * Shakes this object's position with iTween when a "camShake" message names its layer. Update
 * counts the shake down and then restores the resting position. A shake stores the current
 * position as its rest point, and "ResetCamPosition" snaps back to it. UI shakes restore the whole
 * stored position. Other shakes first run a short settling shake and keep the current x and z.
 */
using UnityEngine;

public class CameraShakeEffects : MonoBehaviour
{
	public bool isUISpecificShake;

	private float shakeTimeLeft;

	private bool shaking;

	private Vector3 _originalPosition;

	/// <summary>
	/// Set once in Start and never changed by a shake, so every shake ends at this height.
	/// </summary>
	private float _originalYPosition;

	private void Start()
	{
		this._originalPosition = base.gameObject.transform.position;
		this._originalYPosition = this._originalPosition.y;
	}

	private void OnEnable()
	{
		Messenger<float, float, int>.AddListener("camShake", new Callback<float, float, int>(this.MessageShake));
		Messenger.AddListener("ResetCamPosition", new Callback(this.ResetPosition));
	}

	private void OnDisable()
	{
		Messenger<float, float, int>.RemoveListener("camShake", new Callback<float, float, int>(this.MessageShake));
		Messenger.RemoveListener("ResetCamPosition", new Callback(this.ResetPosition));
	}

	private void ResetPosition()
	{
		base.gameObject.transform.position = this._originalPosition;
	}

	private void MessageShake(float amount, float time, int layerMask)
	{
		// The int is compared with the layer index, not used as a bitmask, so exactly one layer
		// matches.
		if (base.gameObject.layer == layerMask)
		{
			this.ShakeCamera(amount, time);
		}
	}

	private void Update()
	{
		this.shakeTimeLeft -= Time.deltaTime;
		// The shaking flag makes the stop run once per shake even though the timer keeps falling
		// below zero.
		if (this.shakeTimeLeft <= 0f && this.shaking)
		{
			// The tween is started with twice the requested time, so this stop is what ends the
			// shake at the requested time.
			iTween.StopByName(base.gameObject, "shake_cam");
			if (!this.isUISpecificShake)
			{
				this._Shake(0.1f, 0.2f);
			}
			this.shaking = false;
			Vector3 position = base.gameObject.transform.position;
			if (this.isUISpecificShake)
			{
				position = this._originalPosition;
			}
			else
			{
				position.y = this._originalPosition.y;
			}
			position.y = this._originalYPosition;
			base.gameObject.transform.position = position;
		}
	}

	public void ShakeCamera(float amount, float time)
	{
		this.shakeTimeLeft = time;
		this.shaking = true;
		this._originalPosition = base.gameObject.transform.position;
		// The name lets Update stop this tween with StopByName.
		iTween.ShakePosition(base.gameObject, iTween.Hash(new object[]
		{
			"x",
			amount,
			"y",
			amount,
			"time",
			time * 2f,
			"name",
			"shake_cam",
			"ignoretimescale",
			true
		}));
	}

	private void _Shake(float amount, float time)
	{
		iTween.ShakePosition(base.gameObject, iTween.Hash(new object[]
		{
			"x",
			amount,
			"y",
			amount,
			"time",
			time,
			"name",
			"shake_cam",
			"ignoretimescale",
			true
		}));
	}
}
