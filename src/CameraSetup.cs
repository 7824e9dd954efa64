/*
 * On Awake, sets the camera's orthographic size for the device class and keeps the scene's
 * authored size for UnzoomToFit. iPad gets a fixed size, and wide screens get 3.2 scaled by
 * standard over actual aspect ratio. ZoomToFit then overrides that on three-inch screens.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraSetup : MonoBehaviour
{
	private Camera _cam;

	private float _sceneSize;

	private void Awake()
	{
		this._cam = base.GetComponent<Camera>();
		// Captured before any override, so it is always the authored value.
		this._sceneSize = this._cam.orthographicSize;
		this.SetupOrthoSizes();
		this.ZoomToFit();
	}

	private void SetupOrthoSizes()
	{
		if (DeviceInfo.IsOniPad)
		{
			this._cam.orthographicSize = 4.27f;
		}
		else if (DeviceInfo.IsWideScreen)
		{
			float aspectRatio = DeviceInfo.AspectRatio;
			// Example: a screen 20% wider than standard gets 3.2 / 1.2 ≈ 2.67.
			this._cam.orthographicSize = 3.2f * (DeviceInfo.StandardAspectRatio / aspectRatio);
		}
	}

	public void ZoomToFit()
	{
		if (DeviceInfo.IsOnThreeInchScreen)
		{
			this._cam.orthographicSize = 3.8f;
		}
	}

	public void UnzoomToFit()
	{
		// Puts back the scene's size, then re-applies the device sizes. That undoes ZoomToFit.
		this._cam.orthographicSize = this._sceneSize;
		this.SetupOrthoSizes();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
