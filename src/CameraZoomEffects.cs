/*
 * Tweens the main camera's orthographic size from a given value back to the size it had at Start,
 * giving a punch zoom.
 */
using UnityEngine;

public class CameraZoomEffects : MonoBehaviour
{
	private float defaultOrthoSize;

	private void Start()
	{
		this.defaultOrthoSize = Camera.main.orthographicSize;
	}

	private void Update()
	{
	}

	public void PunchZoom(float zoomAmount, float time)
	{
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			zoomAmount,
			"to",
			this.defaultOrthoSize,
			"time",
			time,
			"updatetarget",
			base.gameObject,
			"onupdate",
			"UpdateOrtho",
			"ignoretimescale",
			true
		}));
	}

	public void UpdateOrtho(float val)
	{
		Camera.main.orthographicSize = val;
	}
}
