/*
 * On Awake, scales the attached camera's orthographic size by the standard aspect ratio divided by
 * the device's aspect ratio, so wider screens get a smaller size.
 */
using UnityEngine;

public class AndroidDotCamScaler : MonoBehaviour
{
	private void Awake()
	{
		Camera cam = base.GetComponent<Camera>();
		float aspectRatio = DeviceInfo.AspectRatio;
		cam.orthographicSize = 3.2f * (DeviceInfo.StandardAspectRatio / aspectRatio);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
